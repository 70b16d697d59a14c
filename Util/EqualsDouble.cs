/*
 * Tolerance comparison of doubles, also offered as reusable delegates.
 */
using System;

namespace Melmetix.Util
{
    public class EqualsDouble {
        public static bool equals(double a, double b, double precision) {
            // Strict less-than, so a precision of zero never reports equality, even for identical
            // values.
            return Math.Abs(a - b) < precision;
        }

        public static Func<object, object, bool> equalsCheck(double precision) {
            return (x, y) => equals((double)x, (double)y, precision);
        }
        public static Func<double, double, bool> equals(double precision) {
            return (x, y) => equals(x, y, precision);
        }
    }
}
