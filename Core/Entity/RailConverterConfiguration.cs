/*
 * Holds one converter's rail setup: its slave address, its model type, two DDCConfig values
 * labelled A and B, and a UserGlobalConfig. Every field has a public setter, so instances can
 * change after construction. Clone keeps the address and model type and replaces the three config
 * objects with their own Clone results. Equals and GetHashCode cover all five fields through
 * EqualsBuilder and HashCodeBuilder. Because the hash depends on fields that can be set, changing
 * one after the instance is put in a hash-based collection changes its hash code there.
 */
using Capgemini.CommonObjectUtils;
using System;
using System.Linq;

namespace Melmetix.Core.Entity
{
    public class RailConverterConfiguration : IEquatable<RailConverterConfiguration>
    {
        private byte slaveAddress;
        private ConverterModelType modelType;
        private DDCConfig ddcConfigA;
        private DDCConfig ddcConfigB;
        private UserGlobalConfig userGlobalConfig;
        
        public RailConverterConfiguration(byte slaveAddress, ConverterModelType modelType, DDCConfig ddcConfigA, DDCConfig ddcConfigB, UserGlobalConfig userGlobalConfig)
        {
            this.slaveAddress = slaveAddress;
            this.modelType = modelType;
            this.ddcConfigA = ddcConfigA;
            this.ddcConfigB = ddcConfigB;
            this.userGlobalConfig = userGlobalConfig;
        }

        public byte SlaveAddress
        {
            get
            {
                return slaveAddress;
            }

            set
            {
                slaveAddress = value;
            }
        }

        public DDCConfig DDCConfigA
        {
            get
            {
                return ddcConfigA;
            }

            set
            {
                ddcConfigA = value;
            }
        }

        public DDCConfig DDCConfigB
        {
            get
            {
                return ddcConfigB;
            }

            set
            {
                ddcConfigB = value;
            }
        }

        public UserGlobalConfig UserGlobalConfig
        {
            get
            {
                return userGlobalConfig;
            }

            set
            {
                userGlobalConfig = value;
            }
        }

        public ConverterModelType ModelType
        {
            get
            {
                return modelType;
            }

            set
            {
                modelType = value;
            }
        }

        /// <summary>
        /// The copy gets the Clone results of the two DDCConfig values and the UserGlobalConfig, so
        /// it does not hold this instance's references to them.
        /// </summary>
        public RailConverterConfiguration Clone()
        {
            return new RailConverterConfiguration(
                slaveAddress,
                modelType,
                ddcConfigA.Clone(),
                ddcConfigB.Clone(),
                userGlobalConfig.Clone());
        }

        /// <summary>
        /// The as-cast turns any argument that is not a RailConverterConfiguration into null, and
        /// the typed overload rejects null.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as RailConverterConfiguration);
        }

        /// <summary>
        /// Returns false for null, which includes the case where Equals(object) received an object
        /// of another type.
        /// </summary>
        public bool Equals(RailConverterConfiguration other)
        {
            if (other == null)
            {
                return false;
            }
            return new EqualsBuilder()
                .Append(slaveAddress, other.slaveAddress)
                .Append(modelType, other.modelType)
                .Append(ddcConfigA, other.ddcConfigA)
                .Append(ddcConfigB, other.ddcConfigB)
                .Append(userGlobalConfig, other.userGlobalConfig)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(slaveAddress)
                .Append(modelType)
                .Append(ddcConfigA)
                .Append(ddcConfigB)
                .Append(userGlobalConfig)
                .GetHashCode();
        }

        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("Slave Address", slaveAddress)
                .Append("Model Type", modelType)
                .Append("DDCConfigA", ddcConfigA)
                .Append("DDCConfigB", ddcConfigB)
                .Append("userGlobalConfig", userGlobalConfig)
                .ToString();
        }
    }
}
