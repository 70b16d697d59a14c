/*
 * Describes a converter model by name, with a properties object and a signature predicate over
 * DCDCConverter. The shorter constructors fill in SupportedConverterProperties.defaultProperties
 * and ConverterModelTypeOps.defaultSignature(name). Identity rests on the name alone, since
 * Equals, GetHashCode and ToString use only name.
 */
namespace Melmetix.Core.Entity
{
    using System;
    using Capgemini.CommonObjectUtils;

    public class ConverterModelType : IEquatable<ConverterModelType>
    {
        private string name;
        private ConverterModelTypeProperties properties;
        private Func<DCDCConverter, bool> signature;

        public ConverterModelType(string name, ConverterModelTypeProperties properties, Func<DCDCConverter, bool> signature)
        {
            this.name = name;
            this.properties = properties;
            this.signature = signature;
        }

        public ConverterModelType(string name) : this(name, SupportedConverterProperties.defaultProperties, ConverterModelTypeOps.defaultSignature(name))
        {

        }

        public ConverterModelType(string name, ConverterModelTypeProperties properties) : this(name, properties, ConverterModelTypeOps.defaultSignature(name))
        {

        }

        public string Name
        {
            get { return name; }
        }

        public Func<DCDCConverter, bool> Signature
        {
            get { return signature; }
        }

        public ConverterModelTypeProperties Properties
        {
            get { return properties; }
        }

        public override bool Equals(Object obj)
        {
            // The as cast gives null for null or any other type, so those compare unequal.
            ConverterModelType other = obj as ConverterModelType;
            return other != null && Equals(other);
        }

        public bool Equals(ConverterModelType other)
        {
            // Two instances with the same name are equal even with different properties or
            // signatures. They count as one key in a set or dictionary, and GetHashCode agrees by
            // hashing name only.
            return new EqualsBuilder()
                .Append(name, other.name)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(name)
                .GetHashCode();
        }

        public override String ToString()
        {
            return new ToStringBuilder(this)
                .Append("Name", name)
                .ToString();
        }
    }
}
