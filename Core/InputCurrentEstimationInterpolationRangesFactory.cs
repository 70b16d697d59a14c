/*
 * Builds the fixed three-range table: [7.5, 10) uses Interpolation0, [10, 11) uses Interpolation1
 * and [11, open) uses Interpolation2. A vin below 7.5 falls in no range, so the estimate comes out
 * empty.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class InputCurrentEstimationInterpolationRangesFactory {
        public InputCurrentEstimationInterpolationRanges Create()
        {
            InputCurrentEstimationInterpolationFactory interpolationFactory = new InputCurrentEstimationInterpolationFactory();
            InputCurrentEstimationInterpolationRange range0 = new InputCurrentEstimationInterpolationRange(7.5, 10, interpolationFactory.Interpolation0);
            InputCurrentEstimationInterpolationRange range1 = new InputCurrentEstimationInterpolationRange(10, 11, interpolationFactory.Interpolation1);
            // The upper bound is left empty, so every vin from 11 upward matches.
            InputCurrentEstimationInterpolationRange range2 = new InputCurrentEstimationInterpolationRange(Op.Some(11.0), Op.None<double>(), interpolationFactory.Interpolation2);
            return new InputCurrentEstimationInterpolationRanges(range0, range1, range2);
        }
    }
}
