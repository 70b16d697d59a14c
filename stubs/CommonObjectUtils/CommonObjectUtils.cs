// Stand-in for the outside library Capgemini.CommonObjectUtils, which no package registry serves.
// Only the members the entities call: builders that really compare, hash and format field values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Capgemini.CommonObjectUtils
{
    /// <summary>Accumulates field comparisons; IsEquals is true while every pair compared equal.</summary>
    public class EqualsBuilder
    {
        private bool isEquals = true;

        public bool IsEquals { get { return isEquals; } }

        public EqualsBuilder Append<T>(T left, T right)
        {
            return Append(left, right, (l, r) => Equals(l, r));
        }

        public EqualsBuilder Append<T>(T left, T right, Func<T, T, bool> equals)
        {
            isEquals = isEquals && equals(left, right);
            return this;
        }

        public EqualsBuilder AppendMany<T>(IEnumerable<T> left, IEnumerable<T> right)
        {
            isEquals = isEquals && (ReferenceEquals(left, right)
                || (left != null && right != null && left.SequenceEqual(right)));
            return this;
        }
    }

    /// <summary>Combines the hash codes of the appended values.</summary>
    public class HashCodeBuilder
    {
        private int hash = 17;

        public HashCodeBuilder Append(object value)
        {
            IEnumerable items = value as IEnumerable;
            if (items != null && !(value is string))
            {
                foreach (object item in items)
                {
                    Append(item);
                }
                return this;
            }
            hash = unchecked(hash * 37 + (value == null ? 0 : value.GetHashCode()));
            return this;
        }

        public HashCodeBuilder Append<T>(IEnumerable<T> values)
        {
            return Append((object)values);
        }

        public override int GetHashCode()
        {
            return hash;
        }
    }

    /// <summary>Formats an object as "TypeName[Name=value, ...]".</summary>
    public class ToStringBuilder
    {
        private readonly string typeName;
        private readonly List<string> fields = new List<string>();

        public ToStringBuilder(object target)
        {
            typeName = target.GetType().Name;
        }

        public ToStringBuilder Append<T>(string name, T value)
        {
            fields.Add(name + "=" + (value == null ? "<null>" : value.ToString()));
            return this;
        }

        public ToStringBuilder AppendMany<T>(string name, IEnumerable<T> values)
        {
            string joined = values == null ? "<null>" : "{" + string.Join(", ", values) + "}";
            fields.Add(name + "=" + joined);
            return this;
        }

        public override string ToString()
        {
            return new StringBuilder(typeName).Append('[').Append(string.Join(", ", fields)).Append(']').ToString();
        }
    }
}
