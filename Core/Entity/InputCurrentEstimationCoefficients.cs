/*
 * Value holders for input-current estimation coefficients, exposed through getters only.
 * InputCurrentEstimationVoutCoefficients pairs an output-voltage key (VoutMaxA and an optional
 * VoutMaxB) with four quadratics. InputCurrentEstimationCoefficients holds an input-current factor
 * and an ordered list of such entries. InputCurrentEstimationSupportImpl searches that list by
 * voltage and evaluates the matching entry's quadratics. Both types define equality, hash code and
 * text form over every field through the builder classes.
 */
using System;
using System.Collections.Generic;
using Melmetix.Util;
using Capgemini.CommonObjectUtils;

namespace Melmetix.Core.Entity
{
    /// <summary>
    /// See software functional specification Chapter 3.3.5.3.
    /// </summary>
    public class InputCurrentEstimationVoutCoefficients: IEquatable<InputCurrentEstimationVoutCoefficients>
    {
        private double ova;
        /// <summary>
        /// Empty when the entry has no separate B-output voltage; the matching in
        /// InputCurrentEstimationSupportImpl.VoutCoefficients then lets a requested B voltage match
        /// VoutMaxA instead.
        /// </summary>
        private Option<double> ovb;
        private InputCurrentEstimationQuadratic quadratic0;
        private InputCurrentEstimationQuadratic quadratic1;
        private InputCurrentEstimationQuadratic quadratic2;
        private InputCurrentEstimationQuadratic quadratic3;
        /// <summary>
        /// Overload for entries without a B voltage: it delegates with Op.None, so VoutMaxB is
        /// empty.
        /// </summary>
        public InputCurrentEstimationVoutCoefficients(double ova, InputCurrentEstimationQuadratic q0, InputCurrentEstimationQuadratic q1, InputCurrentEstimationQuadratic q2, InputCurrentEstimationQuadratic q3) :
            this(ova, Op.None<double>(), q0, q1, q2, q3) {}
        public InputCurrentEstimationVoutCoefficients(double ova, Option<double> ovb, InputCurrentEstimationQuadratic q0, InputCurrentEstimationQuadratic q1, InputCurrentEstimationQuadratic q2, InputCurrentEstimationQuadratic q3) {
            this.ova = ova;
            this.ovb = ovb;
            this.quadratic0 = q0;
            this.quadratic1 = q1;
            this.quadratic2 = q2;
            this.quadratic3 = q3;
        }
        /// <summary>
        /// Overload that wraps a plain B voltage in Op.Some, so VoutMaxB is defined.
        /// </summary>
        public InputCurrentEstimationVoutCoefficients(double ova, double ovb, InputCurrentEstimationQuadratic q0, InputCurrentEstimationQuadratic q1, InputCurrentEstimationQuadratic q2, InputCurrentEstimationQuadratic q3) :
            this(ova, Op.Some(ovb), q0, q1, q2, q3) {}
        /// <summary>
        /// For A channel/output; Used in single mode
        /// </summary>
        public double VoutMaxA
        {
            get { return ova; }
        }
        /// <summary>
        /// For B channel/output; Used in single mode only
        /// </summary>
        public Option<double> VoutMaxB
        {
            get { return ovb; }
        }
        /// <summary>
        /// Quadratic0 to Quadratic3 yield F0 to F3, which the interpolations treat as the values at
        /// input voltages 7.5, 10, 11 and 14 in that order.
        /// </summary>
        public InputCurrentEstimationQuadratic Quadratic0
        {
            get { return quadratic0; }
        }
        public InputCurrentEstimationQuadratic Quadratic1
        {
            get { return quadratic1; }
        }
        public InputCurrentEstimationQuadratic Quadratic2
        {
            get { return quadratic2; }
        }
        public InputCurrentEstimationQuadratic Quadratic3
        {
            get { return quadratic3; }
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as InputCurrentEstimationVoutCoefficients);
        }
        public bool Equals(InputCurrentEstimationVoutCoefficients other)
        {
            // Equals(object) passes null for any object that isn't this type, so both null and
            // foreign types land here and return false.
            if (other == null)
            {
                return false;
            }
            return new EqualsBuilder().
                Append(ova, other.ova).
                Append(ovb, other.ovb).
                Append(quadratic0, other.quadratic0).
                Append(quadratic1, other.quadratic1).
                Append(quadratic2, other.quadratic2).
                Append(quadratic3, other.quadratic3).
                IsEquals;
        }
        public override int GetHashCode()
        {
            return new HashCodeBuilder().
                Append(ova).
                Append(ovb).
                Append(quadratic0).
                Append(quadratic1).
                Append(quadratic2).
                Append(quadratic3).
                GetHashCode();
        }
        public override string ToString()
        {
            return new ToStringBuilder(this).
                Append("VoutMaxA", ova).
                Append("VoutMaxB", ovb).
                Append("Quadratic0", quadratic0).
                Append("Quadratic1", quadratic1).
                Append("Quadratic2", quadratic2).
                Append("Quadratic3", quadratic3).
                ToString();
        }
    }

    /// <summary>
    /// See software functional specification Chapter 3.3.5.3.
    /// </summary>
    public class InputCurrentEstimationCoefficients: IEquatable<InputCurrentEstimationCoefficients> 
    {
        private double iinFactor;
        /// <summary>
        /// Stored as the list reference passed in, not a copy; entry order is the search order used
        /// when matching by voltage.
        /// </summary>
        private List<InputCurrentEstimationVoutCoefficients> voutCoefficients;
        public InputCurrentEstimationCoefficients(double iinFactor, List<InputCurrentEstimationVoutCoefficients> voutCoefficients) {
            this.iinFactor = iinFactor;
            this.voutCoefficients = voutCoefficients;
        }
        /// <summary>
        /// Multiplier that IinEstimate applies to the interpolated value as its last step.
        /// </summary>
        public double IinFactor
        {
            get { return iinFactor; }
        }
        /// <summary>
        /// Plain list indexer: an index outside 0 to VoutCoefficientsCount - 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public InputCurrentEstimationVoutCoefficients Coefficients(int index)
        {
            return voutCoefficients[index];
        }
        public int VoutCoefficientsCount
        {
            get
            {
                return voutCoefficients.Count;
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as InputCurrentEstimationCoefficients);
        }
        public bool Equals(InputCurrentEstimationCoefficients other)
        {
            if (other == null)
            {
                return false;
            }
            return new EqualsBuilder().
                Append(iinFactor, other.iinFactor).
                AppendMany(voutCoefficients, other.voutCoefficients).
                IsEquals;
        }
        public override int GetHashCode()
        {
            return new HashCodeBuilder().
                Append(iinFactor).
                Append(voutCoefficients).
                GetHashCode();
        }
        public override string ToString()
        {
            return new ToStringBuilder(this).
                Append("Iin Factor", iinFactor).
                Append("Vout Coefficients", voutCoefficients).
                ToString();
        }
    }
}
