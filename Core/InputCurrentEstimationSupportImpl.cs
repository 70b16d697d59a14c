/*
 * Estimates input current from the input voltage, the output voltages and the load current.
 * IinEstimate picks the first coefficient entry whose voltages match and the first range that
 * contains vin. It evaluates that entry's four quadratics at the load, interpolates the four
 * results at vin with the range's strategy and scales by IinFactor. If either lookup finds
 * nothing, the result is empty rather than an error.
 */
using System;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    /// <summary>
    /// See software functional specification Chapter 3.3.5.3.
    /// </summary>
    public class InputCurrentEstimationSupportImpl: InputCurrentEstimationSupport {
        /// <param name="iout">load
        /// </param>
        /// <param name="q"> quadratic function
        /// </param>
        /// <returns> value of quadratic function at iout
        /// </returns>
        public double IoutQuadratic(double iout, InputCurrentEstimationQuadratic q)
        {
            // The quadratics take half the load as their variable: iout 10 gives u 5 and the value
            // 25A + 5B + C.
            double u = iout / 2;
            return q.A * u * u + q.B * u + q.C;
        }
        /// <summary>
        /// Item1 to Item4 hold F0 to F3, in the order the interpolations expect.
        /// </summary>
        public Tuple<double, double, double, double> IoutQuadratics(double iout, InputCurrentEstimationVoutCoefficients coefficients)
        {
            double v0 = IoutQuadratic(iout, coefficients.Quadratic0);
            double v1 = IoutQuadratic(iout, coefficients.Quadratic1);
            double v2 = IoutQuadratic(iout, coefficients.Quadratic2);
            double v3 = IoutQuadratic(iout, coefficients.Quadratic3);
            return Tuple.Create(v0, v1, v2, v3);
        }
        public Option<InputCurrentEstimationVoutCoefficients> VoutCoefficients(double ova, Option<double> ovb, InputCurrentEstimationCoefficients coefficients)
        {
            Func<InputCurrentEstimationVoutCoefficients, bool> vout = c =>
            {
                // The same tolerance applies to the A comparison and to every B comparison below.
                double voutPrecision = 0.001;
                bool u = EqualsDouble.equals(ova, c.VoutMaxA, voutPrecision);
                bool v;
                // The entry defines a B voltage but none was requested: no match.
                if ((!c.VoutMaxB.isEmpty()) && ovb.isEmpty())
                {
                    v = false;
                }
                else if (!c.VoutMaxB.isEmpty() && !ovb.isEmpty() && EqualsDouble.equals(ovb.get(), c.VoutMaxB.get(), voutPrecision))
                {
                    v = true;
                }
                else if (c.VoutMaxB.isEmpty() && ovb.isEmpty())
                {
                    // Neither side has a B voltage, so the A comparison alone decides.
                    v = true;
                }
                else if (c.VoutMaxB.isEmpty() && !ovb.isEmpty() && EqualsDouble.equals(ovb.get(), c.VoutMaxA, voutPrecision))
                {
                    // The entry lacks B but one was requested: it matches when the requested B
                    // equals the entry's A, e.g. ova 1.2 and ovb 1.2 against an entry with A 1.2
                    // and no B.
                    v = true;
                }
                else
                {
                    // Any other case, such as both sides defining B with different values, is a
                    // mismatch.
                    v = false;
                }
                return u && v;
            };
            {
                int count = coefficients.VoutCoefficientsCount;
                // Scans in list order and returns the first match, so when two entries both match,
                // the earlier one wins.
                for (int i = 0; i < count; ++i)
                {
                    InputCurrentEstimationVoutCoefficients c = coefficients.Coefficients(i);
                    {
                        if (vout(c))
                        {
                            return Op.Some(c);
                        }
                    }
                }
            }
            return Op.None<InputCurrentEstimationVoutCoefficients>();
        }
        public Option<InputCurrentEstimationInterpolationRange> VinRange(double vin, InputCurrentEstimationInterpolationRanges ranges)
        {
            // Ranges are tried in order, so a voltage inside two ranges gets the lower-numbered
            // one.
            if (ranges.Range0.isInside(vin))
            {
                return Op.Some(ranges.Range0);
            }
            else if (ranges.Range1.isInside(vin))
            {
                return Op.Some(ranges.Range1);
            }
            else if (ranges.Range2.isInside(vin))
            {
                return Op.Some(ranges.Range2);
            }
            else
            {
                return Op.None<InputCurrentEstimationInterpolationRange>();
            }
        }
        public Option<double> IinEstimate(double vin, double ova, Option<double> ovb, double iout, InputCurrentEstimationCoefficients coefficients, InputCurrentEstimationInterpolationRanges ranges)
        {
            Option<InputCurrentEstimationVoutCoefficients> oCoefficients = VoutCoefficients(ova, ovb, coefficients);
            Option<InputCurrentEstimationInterpolationRange> oRange = VinRange(vin, ranges);
            if (oCoefficients.isDefined() && oRange.isDefined())
            {
                InputCurrentEstimationVoutCoefficients c = oCoefficients.get();
                InputCurrentEstimationInterpolationRange r = oRange.get();
                {
                    Tuple<double, double, double, double> t = IoutQuadratics(iout, c);
                    double F0 = t.Item1;
                    double F1 = t.Item2;
                    double F2 = t.Item3;
                    double F3 = t.Item4;
                    {
                        double i = r.Interpolation.interpolate(vin, F0, F1, F2, F3);
                        // Worked case: vin 8.75 falls in [7.5, 10) and gives F0 - 0.5 * (F0 - F1)
                        // = (F0 + F1) / 2, which is then multiplied by IinFactor.
                        double iinEstimate = i * coefficients.IinFactor;
                        return Op.Some(iinEstimate);
                    }
                }
            }
            else
            {
                return Op.None<double>();
            }
        }
    }
}
