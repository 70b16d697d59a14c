using Melmetix.Core.Entity;
using System;
using System.Collections.Generic;

namespace Melmetix.Core.Model
{
    /// <summary>
    /// A container for the power architecture configurations
    /// </summary>
    public class PowerArchitectureSettings : IEquatable<PowerArchitectureSettings>
    {
        /// <summary>
        /// Either constructor creates exactly MAX_DCDC_CONVERTERS slots. SetSettingsAtIndex
        /// replaces slots and never changes the count.
        /// </summary>
        private List<ConverterSettings> converterSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        public PowerArchitectureSettings()
        {
            converterSettings = new List<ConverterSettings>(PowerArchitecture.MAX_DCDC_CONVERTERS);
            // Pre-filling every slot lets GetSettingsAtIndex accept indexes 0 to 3 straight away.
            // Any other index fails in the List indexer.
            for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; i++)
            {
                converterSettings.Add(new ConverterSettings());
            }
        }

        /// <summary>
        /// Deep copy constructor - copies the object passed in
        /// </summary>
        /// <param name="other">The object to copy</param>
        public PowerArchitectureSettings(PowerArchitectureSettings other)
        {
            converterSettings = new List<ConverterSettings>(PowerArchitecture.MAX_DCDC_CONVERTERS);
            for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; i++)
            {
                // Reads exactly four slots from other and takes each through
                // ConverterSettings.Clone rather than sharing the instances.
                converterSettings.Add(other.GetSettingsAtIndex(i).Clone());
            }
        }

        /// <summary>
        /// Gets a converter settings instance from the collection
        /// </summary>
        /// <param name="index">The zero-based index of the converter settings</param>
        /// <returns>The converter settings</returns>
        public ConverterSettings GetSettingsAtIndex(int index)
        {
            return converterSettings[index];
        }

        /// <summary>
        /// Sets the converter settings in the collection
        /// </summary>
        /// <param name="index">The zero-based index of the converter settings in the collection</param>
        /// <param name="settings">The converter settings to set</param>
        public void SetSettingsAtIndex(int index, ConverterSettings settings)
        {
            // Stores the given instance itself. The index must already exist, since the List
            // indexer cannot append.
            converterSettings[index] = settings;
        }

        /// <summary>
        /// Performs an equality test by comparing all the <c>ConverterSettings</c> objects
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>true if both objects are the same, otherwise false</returns>
        public override bool Equals(object obj)
        {
            // The is check rejects null and other types before the cast.
            return obj is PowerArchitectureSettings && Equals((PowerArchitectureSettings)obj);
        }

        /// <summary>
        /// Performs an equality test by comparing all the <c>ConverterSettings</c> objects
        /// </summary>
        /// <param name="other">The <c>PowerArchitectureSettings</c> to compare</param>
        /// <returns>true if given object has the same settings</returns>
        public bool Equals(PowerArchitectureSettings other)
        {
            // The lambda delegates each comparison to ConverterSettings.Equals.
            return new Capgemini.CommonObjectUtils.EqualsBuilder().Append(converterSettings, other.converterSettings, (s1, s2) => s1.Equals(s2))
                .IsEquals;
        }

        /// <summary>
        /// Generates the hash code
        /// </summary>
        /// <returns>hashcode</returns>
        public override int GetHashCode()
        {
            return new Capgemini.CommonObjectUtils.HashCodeBuilder().Append(converterSettings)
                .GetHashCode();
        }

        /// <summary>
        /// Outputs a string value of this <c>PowerArchitectureSettings</c> object.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return new Capgemini.CommonObjectUtils.ToStringBuilder(this)
                .Append("converterSettings", converterSettings)
                .ToString();
        }

        /// <summary>
        /// Generate a copy of this converter settings object
        /// </summary>
        /// <returns>A copy of this object</returns>
        public PowerArchitectureSettings Clone()
        {
            // Delegates to the copy constructor, so Clone and new PowerArchitectureSettings(x)
            // give the same result.
            return new PowerArchitectureSettings(this);
        }
    }
}
