/*
 * Hands out the three interpolation strategies, one per voltage range; each property access
 * creates a new instance, and the strategy classes are internal to the assembly.
 */
using Melmetix.Core.Entity;


namespace Melmetix.Core
{
    public class InputCurrentEstimationInterpolationFactory
    {
        public InputCurrentEstimationInterpolation Interpolation0
        {
            get { return new InputCurrentEstimationInterpolation0(); }
        }
        public InputCurrentEstimationInterpolation Interpolation1
        {
            get { return new InputCurrentEstimationInterpolation1(); }
        }
        public InputCurrentEstimationInterpolation Interpolation2
        {
            get { return new InputCurrentEstimationInterpolation2(); }
        }
    }
}
