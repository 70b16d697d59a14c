/*
 * Maps an input voltage to an interpolation. Each InputCurrentEstimationInterpolationRange is a
 * half-open interval [lower, upper) with optional bounds plus its interpolation, and
 * InputCurrentEstimationInterpolationRanges groups exactly three of them.
 * InputCurrentEstimationSupportImpl.VinRange asks Range0, Range1 and Range2 in that order whether
 * they contain the voltage and uses the first hit.
 */
using System;
using Melmetix.Util;

namespace Melmetix.Core.Entity
{
    /// <summary>
    /// See software functional specification Chapter 3.3.5.3.
    /// </summary>
    public class InputCurrentEstimationInterpolationRange
    {
        /// <summary>
        /// An empty bound leaves that side of the interval open.
        /// </summary>
        private Option<double> lbound;
        private Option<double> ubound;
        private InputCurrentEstimationInterpolation interpolation;
        public InputCurrentEstimationInterpolationRange(double lboundInclusive, double uboundExclusive, InputCurrentEstimationInterpolation interpolation) :
            this(Op.Some(lboundInclusive), Op.Some(uboundExclusive), interpolation) {}
        public InputCurrentEstimationInterpolationRange(Option<double> lboundInclusive, Option<double> uboundExclusive, InputCurrentEstimationInterpolation interpolation) {
            this.lbound = lboundInclusive;
            this.ubound = uboundExclusive;
            this.interpolation = interpolation;
        }

        /// <summary>
        /// The lower bound is inclusive and the upper exclusive: for [10, 11), vin 10 is inside and
        /// 11 is not. Empty bounds become Double.MinValue and Double.MaxValue, so an empty upper
        /// bound accepts every larger vin below Double.MaxValue.
        /// </summary>
        public bool isInside(double vin) {
            double lb = lbound.getOrElse(Double.MinValue);
            double ub = ubound.getOrElse(Double.MaxValue);
            return vin >= lb && vin < ub;
        }
        public InputCurrentEstimationInterpolation Interpolation
        {
            get { return interpolation; }
        }
    }

    /// <summary>
    /// See software functional specification Chapter 3.3.5.3.
    /// </summary>
    public class InputCurrentEstimationInterpolationRanges {
        private InputCurrentEstimationInterpolationRange range0;
        private InputCurrentEstimationInterpolationRange range1;
        private InputCurrentEstimationInterpolationRange range2;
        public InputCurrentEstimationInterpolationRanges(InputCurrentEstimationInterpolationRange range0, InputCurrentEstimationInterpolationRange range1, InputCurrentEstimationInterpolationRange range2) {
            this.range0 = range0;
            this.range1 = range1;
            this.range2 = range2;
        }
        public InputCurrentEstimationInterpolationRange Range0
        {
            get { return range0; }
        }
        public InputCurrentEstimationInterpolationRange Range1
        {
            get { return range1; }
        }
        public InputCurrentEstimationInterpolationRange Range2
        {
            get { return range2; }
        }
    }
}
