using System;
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core.Model
{
    /// <summary>
    /// A container for a list of <c>DCDCConverterModel</c> objects
    /// </summary>
    public class PowerArchitecture : IEquatable<PowerArchitecture>
    {
        /// <summary>
        /// The maximum number of converters supported
        /// </summary>
        public const int MAX_DCDC_CONVERTERS = 4;

        /// <summary>
        /// The constructor fills this with MAX_DCDC_CONVERTERS entries, and FindRailConverters
        /// indexes 0 to 3 directly, so it relies on that count.
        /// </summary>
        private List<DCDCConverterModel> dcdcConverters;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// Creates 4 <c>DCDCConverterModel objects</c>
        /// </remarks>
        public PowerArchitecture() 
        {
            dcdcConverters = new List<DCDCConverterModel>();
            for (int i = 0; i < MAX_DCDC_CONVERTERS; i++)
            {
                dcdcConverters.Add(new DCDCConverterModel());
            }
        }

        /// <summary>
        /// The collection of <c>DCDCConverterModel</c> objects
        /// </summary>
        public List<DCDCConverterModel> DCDCConverters
        {
            get { return dcdcConverters; }
        }

        /// <summary>
        /// Create a deep copy
        /// </summary>
        /// <returns>A deep copy</returns>
        public PowerArchitecture Clone()
        {
            PowerArchitecture clone = new PowerArchitecture();
            // The constructor has already added four default converters. Clearing them first keeps
            // the clone at the same count as the source instead of eight entries.
            clone.dcdcConverters.Clear();
            foreach (DCDCConverterModel converter in dcdcConverters)
            {
                // Each entry goes through DCDCConverterModel.Clone rather than being added by
                // reference.
                clone.dcdcConverters.Add(converter.Clone());
            }
            return clone;
        }

        /// <summary>
        /// Perform an equality test by comparing all <c>DCDCConverterModel</c> objects
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>true if both architectures have the same configuration</returns>
        public override bool Equals(object obj)
        {
            // The as cast yields null for any other type, and the typed overload turns that null
            // into false.
            return Equals(obj as PowerArchitecture);
        }

        /// <summary>
        /// Perform an equality test by comparing all <c>DCDCConverterModel</c> objects
        /// </summary>
        /// <param name="other">The <c>PowerArchitecture</c> to compare</param>
        /// <returns>true if the given architecture has the same configuration</returns>
        public bool Equals(PowerArchitecture other)
        {
            // Equals and GetHashCode both depend only on dcdcConverters; keep them in step if
            // other state is added.
            return other != null && new Capgemini.CommonObjectUtils.EqualsBuilder()
                .AppendMany(dcdcConverters, other.dcdcConverters)
                .IsEquals;
        }

        /// <summary>
        /// Generates the hash code
        /// </summary>
        /// <returns>hashcode</returns>
        public override int GetHashCode()
        {
            return new Capgemini.CommonObjectUtils.HashCodeBuilder()
                .Append(dcdcConverters)
                .GetHashCode();
        }

        /// <summary>
        /// Outputs a string value of this <c>PowerArchitecture</c> object.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return new Capgemini.CommonObjectUtils.ToStringBuilder(this)
                    .AppendMany("converters", dcdcConverters)
                    .ToString();
        }

        /// <summary>
        /// Monoidal accumulate the list of converters
        /// </summary>
        /// <typeparam name="T">the type of value to accumulate</typeparam>
        /// <param name="f">the accumulation function</param>
        /// <param name="initial">the initial value</param>
        public Option<T> Accumulate<T>(Func<DCDCConverterModel, Option<T>, Option<T>> f, Option<T> initial)
        {
            // Folds over the list in its current order, which changes after SortConverters. With
            // an empty list the initial value comes back unchanged.
            Option<T> result = initial;
            foreach (DCDCConverterModel converter in dcdcConverters)
            {
                result = f(converter, result);
            }
            return result;
        }

        /// <summary>
        /// Get a list of sorted <c>RailMaster</c> objects from the set of connected converters
        /// </summary>
        public System.Collections.Generic.List<RailMaster> SortedRailMasters
        {
            get
            {
                // accumulateRailMasters fills the list inside this Some in place, so the same
                // instance is read back below.
                Option<List<RailMaster>> initial = Option<List<RailMaster>>.Some(new List<RailMaster>());
                Option<List<RailMaster>> railMasters = Accumulate(accumulateRailMasters, initial);
                List<RailMaster> rails = railMasters.get();
                // Orders by RailMaster's own comparison, so the result follows rail master values
                // rather than list position.
                rails.Sort();
                return rails;
            }
        }

        /// <summary>
        /// An accumulation function to find all master converters in the architecture.
        /// </summary>
        /// <param name="converter">The current converter in the collection</param>
        /// <param name="railMasters">The list of found rail master names</param>
        /// <returns>The updated list of rail master names</returns>
        private Option<List<RailMaster>> accumulateRailMasters(DCDCConverterModel converter, Option<List<RailMaster>> railMasters)
        {
            DCDCConverter dcdc = converter.Converter;
            // Only connected masters count. For these, PhaseA and SlaveAddress must already be
            // defined, because both are read with get().
            if (dcdc.Connected && dcdc.IsMaster)
            {
                RailMaster railMaster = new RailMaster(dcdc.PhaseA.get().Rail, dcdc.SlaveAddress.get());
                railMasters.get().Add(railMaster);
                return railMasters;
            }
            return railMasters;
        }

        /// <summary>
        /// Sorts the elements in the power architecture into a canonical order.
        /// </summary>
        public void SortConverters()
        {
            // Rail masters are gathered from the list before it is reordered, and the comparer
            // works from them.
            DCDCConverterModelComparer c = new DCDCConverterModelComparer(SortedRailMasters);
            dcdcConverters.Sort(c);
        }

        /// <summary>
        /// Sets the rail converters for all the converters in this architecture
        /// </summary>
        public void FindRailConverters()
        {
            for (int i = 0; i < MAX_DCDC_CONVERTERS; i++)
            {
                // Every converter receives this same list instance, not a copy, so a later
                // SortConverters reorders what each RailConverters sees.
                dcdcConverters[i].RailConverters = dcdcConverters;
            }
        }

        /// <summary>
        /// Returns an object representing the current power architecture configuration
        /// </summary>
        /// <remarks>Only valid after the architecture has been detected</remarks>
        public Option<PowerArchitectureConfiguration> ArchitectureConfig
        {
            get
            {
                // Disconnected converters are skipped. A connected one that is offline or has no
                // configuration makes the whole result None. Example: converters 0 and 1 online
                // with configurations, 2 disconnected and 3 connected but offline gives None. With
                // 3 disconnected instead, the result is a configuration of two entries.
                List<RailConverterConfiguration> configs = new List<RailConverterConfiguration>();
                bool valid = true;
                foreach (DCDCConverterModel converter in dcdcConverters)
                {
                    Option<RailConverterConfiguration> config = converter.Converter.RailConverterConfiguration;
                    if (converter.Converter.Connected)
                    {
                        if (converter.Converter.Online == false)
                        {
                            valid = false;
                        }
                        else if (config.isDefined())
                        {
                            configs.Add(config.get());
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                }
                // If no connected converter has a configuration, the result is also None, even
                // when valid is still true.
                if (configs.Count > 0)
                {
                    if (valid)
                    {
                        return Op.Some<PowerArchitectureConfiguration>(new PowerArchitectureConfiguration(configs));
                    }
                }
                return Op.None<PowerArchitectureConfiguration>();
            }
        }
    }
}
