/*
 * Stores three coefficients a, b and c for an input-current estimate as an immutable value: set
 * once in the constructor, read through A, B and C, and compared, hashed and printed using all
 * three.
 */
using Capgemini.CommonObjectUtils;
using System;

namespace Melmetix.Core.Entity
{
    /// <summary>
    /// Coefficients of a quadratic function of input current estimation
    /// </summary>
    public class InputCurrentEstimationQuadratic : IEquatable<InputCurrentEstimationQuadratic>
    {
        double a;
        double b;
        double c;

        public InputCurrentEstimationQuadratic(double a, double b, double c)
        {
            this.a = a;
            this.b = b;
            this.c = c;
        }

        public double A { get => a; }

        public double B { get => b; }

        public double C { get => c; }

        public override bool Equals(Object obj)
        {
            return Equals(obj as InputCurrentEstimationQuadratic);
        }

        public bool Equals(InputCurrentEstimationQuadratic other)
        {
            // A null argument, or an object of another type turned into null by the as cast in
            // Equals(Object), ends here as false.
            if (ReferenceEquals(other, null))
                return false;

            return (new EqualsBuilder())
                .Append(this.a, other.a)
                .Append(this.b, other.b)
                .Append(this.c, other.c)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return (new HashCodeBuilder())
                .Append(a)
                .Append(b)
                .Append(c)
                .GetHashCode();
        }

        public override string ToString()
        {
            // Prints the coefficients in order, e.g. (0.5, 2, 1) for a = 0.5, b = 2, c = 1.
            return string.Format("({0}, {1}, {2})", a, b, c);
        }
    }
}
