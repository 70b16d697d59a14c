/*
 * Optional value holder: an Option is either empty or holds one non-null value, which callers read
 * with get, getOrElse or ValueOrNull, or transform with map and flatMap without checking for
 * emptiness first. Empty options come from one shared instance per type argument, created by the
 * private parameterless constructor, while Some builds a new instance each time and refuses null.
 * Equality, hashing and the EqualsFunc delegates rest on that shared empty instance.
 */
using System;
using Capgemini.CommonObjectUtils;

namespace Melmetix.Util
{
    /// <summary>
    /// Option class
    /// </summary>
    public class Option<T> : IEquatable<Option<T>>
    {
        /// <summary>
        /// The only empty instance for this T; None() returns it, which lets the reference check in
        /// Equals match two empties.
        /// </summary>
        private static Option<T> none = new Option<T>();

        // Element of Option class
        // If value == null, IsEmpty is true
        // And hasValue is false
        private bool hasValue;
        private T value;

        // constructor
        private Option()
        {
            this.hasValue = false;
            this.value = default(T);
        }

        private Option(T value)
        {
            if (value == null)
            {
                // Null is rejected so a defined option always holds a usable value; value types
                // can never reach this.
                throw new System.ArgumentException("value must not be null");
            }
            this.hasValue = true;
            this.value = value;
        }

        public bool isEmpty()
        {
            return !this.hasValue;
        }

        public Boolean isDefined()
        {
            return this.hasValue;
        }

        public T get()
        {
            if (this.hasValue)
            {
                return this.value;
            }

            // Reading an empty option throws; getOrElse and ValueOrNull are the non-throwing
            // alternatives.
            throw new InvalidOperationException("get value from None");

        }

        public T getOrElse(T alternative)
        {
            if(this.isEmpty())
            {
                return alternative;
            }

            return this.value;
        }

        // functor
        public Option<U> map<U>(Func<T, U> f)
        {
            if (this.isEmpty())
            {
                return Option<U>.None();
            }

            // If f returns null, Some throws ArgumentException rather than producing an empty
            // option.
            return Option<U>.Some(f(this.value));
        }

        // monad
        public Option<U> flatMap<U>(Func<T, Option<U>> f)
        {
            if (this.isEmpty())
            {
                return Option<U>.None();
            }

            Option<U> option = f(this.value);

            // Any empty result from f is replaced by this type's shared None instance.
            if (option.isEmpty())
            {
                return Option<U>.None();
            }

            return option;
        }

        public Option<object> upcast()
        {
            return this.map(x => (object) x);
        }

        public Option<B> upcast<A, B>()
        {
            // The type argument A is not used; the value is boxed and cast to B, which throws
            // InvalidCastException when the types do not match.
            return this.map(x => (B)(object) x);
        }

        public object ValueOrNull
        {
            get
            {
                if(this.isEmpty())
                {
                    return null;
                }

                return this.value;
            }
        }

        public Option<T> Clone()
        {
            if (this.hasValue)
            {
                return Option<T>.Some(this.value);
            }
            
            return Option<T>.None();
        }

        public static Option<T> None() {
            return none;
        }

        public static Option<T> Some(T value)
        {
            return new Option<T>(value);
        }

        public static object get(object o) {
            // Read by property name through reflection, so it works on an Option of any T without
            // knowing T; a null or non-Option argument yields null.
            return o.GetPropValue("ValueOrNull");
        }

        public override bool Equals(object o)
        {
            if (!(o is Option<T>))
            {
                return false;
            }
            return Equals((Option<T>)o);
        }

        public bool Equals(Option<T> obj) {

            if (ReferenceEquals(obj, null)) { return false; }
            // Two empty options are equal only through this reference check, which holds because
            // every empty option is the shared instance.
            if (ReferenceEquals(this, obj)) { return true; }

            if (obj.isEmpty() || this.isEmpty()) { return false; }

            return this.value.Equals(obj.value);
        }

        public override string ToString() {
            if (isEmpty()) {
                return "None <" + this.GetType().ToString() + ">";
            }
            else {
                return "Some(" + value.ToString() + ")";
            }
        }

        public override int GetHashCode() {
            return new HashCodeBuilder().Append(value).Append(hasValue).GetHashCode();
        }

        public static Func<Option<T>, Option<T>, bool> EqualsFunc() {
            // Two null references are equal, null against non-null is unequal, two empties are
            // equal, and two defined options are equal when their values are equal.
            return (x, y) => {

                if (ReferenceEquals(x, null) &&
                ReferenceEquals(y, null)) {
                    return true;
                }

                if (ReferenceEquals(x, null) ||
                    ReferenceEquals(y, null)) {
                    return false;
                }

                if (x.Equals(Option<T>.None())
                    && y.Equals(Option<T>.None())) {
                    return true;
                }

                if (!x.Equals(Option<T>.None()) &&
                    !y.Equals(Option<T>.None()) &&
                    x.Equals(y)) {
                    return true;
                }
                return false;
            };
        }

        public static Func<Option<double>, Option<double>, bool> EqualsFuncDouble() {
            // Values within 1e-10 count as equal: Some(0.1 + 0.2) and Some(0.3) differ by about
            // 5.6e-17 and match.
            double precision = 1e-10;

            return (x, y) => {

                if (x.Equals(Option<double>.None()) &&
                y.Equals(Option<double>.None())) {
                    return true;
                }

                if (!x.Equals(Option<double>.None()) &&
                    !y.Equals(Option<double>.None()) &&
                    Math.Abs(x.get() - y.get()) < precision) {
                    return true;
                }
                return false;
            };
        }
    }
}
