/*
 * Builds coefficient objects from flat numbers. createVoutCoefficients groups twelve values into
 * four quadratics, (a,b,c), (d,e,f), (g,h,i) and (j,k,l), which become Quadratic0 to Quadratic3;
 * its three overloads differ only in how the B voltage is given. create collects entries into an
 * InputCurrentEstimationCoefficients.
 */
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    /// <summary>
    /// See software functional specification Chapter 3.3.5.3.
    /// </summary>
    public class InputCurrentEstimationCoefficientsFactory
    {
        public InputCurrentEstimationVoutCoefficients createVoutCoefficients(double ova, double a, double b, double c, double d, double e, double f, double g, double h, double i, double j, double k, double l) {
            // No B voltage here: passing Op.None leaves the entry's VoutMaxB empty.
            return createVoutCoefficients(ova, Op.None<double>(), a, b, c, d, e, f, g, h, i, j, k, l);
        }

        public InputCurrentEstimationVoutCoefficients createVoutCoefficients(double ova, Option<double> ovb, double a, double b, double c, double d, double e, double f, double g, double h, double i, double j, double k, double l) {
            InputCurrentEstimationQuadratic Q0 = new InputCurrentEstimationQuadratic(a, b, c);
            InputCurrentEstimationQuadratic Q1 = new InputCurrentEstimationQuadratic(d, e, f);
            InputCurrentEstimationQuadratic Q2 = new InputCurrentEstimationQuadratic(g, h, i);
            InputCurrentEstimationQuadratic Q3 = new InputCurrentEstimationQuadratic(j, k, l);
            return new InputCurrentEstimationVoutCoefficients(ova, ovb, Q0, Q1, Q2, Q3);
        }
        public InputCurrentEstimationVoutCoefficients createVoutCoefficients(double ova, double ovb, double a, double b, double c, double d, double e, double f, double g, double h, double i, double j, double k, double l) {
            return createVoutCoefficients(ova, Op.Some(ovb), a, b, c, d, e, f, g, h, i, j, k, l);
        }
        public InputCurrentEstimationCoefficients create(double iinFactor, params InputCurrentEstimationVoutCoefficients[] coefficients) {
            // Copies the params array into a new list, so later changes to the array don't reach
            // the result; entry order is kept and becomes the match order. A null array makes the
            // List constructor throw ArgumentNullException.
            List<InputCurrentEstimationVoutCoefficients> list = new List<InputCurrentEstimationVoutCoefficients>(coefficients);
            return new InputCurrentEstimationCoefficients(iinFactor, list);
        }
    }
}
