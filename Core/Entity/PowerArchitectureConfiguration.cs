/*
 * Holds an ordered list of rail converter configurations and gives read access, copies and value
 * equality over it. The list constructor keeps the caller's list, so later changes to that list
 * show here, while the params constructor builds a private list. CopyOfAll copies only the list
 * and shares its elements; Clone also clones each element. Two configurations are equal when their
 * lists hold equal elements in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Capgemini.CommonObjectUtils;

namespace Melmetix.Core.Entity
{
    public class PowerArchitectureConfiguration : IEquatable<PowerArchitectureConfiguration>
    {
        private List<RailConverterConfiguration> config;

        public PowerArchitectureConfiguration()
        {
            this.config = new List<RailConverterConfiguration>();
        }

        /// <summary>
        /// Keeps the given list itself, not a copy, so entries the caller adds or removes
        /// afterwards appear in this configuration.
        /// </summary>
        public PowerArchitectureConfiguration(List<RailConverterConfiguration> config)
        {
            this.config = config;
        }

        public PowerArchitectureConfiguration(params RailConverterConfiguration[] config)
        {
            this.config = new List<RailConverterConfiguration>();
            foreach(RailConverterConfiguration c in config)
            {
                this.config.Add(c);
            }
        }

        /// <summary>
        /// Builds a new list on every read, so callers may add or remove entries without touching
        /// this configuration, but the elements are the same objects.
        /// </summary>
        public List<RailConverterConfiguration> CopyOfAll
        {
            get
            {
                List<RailConverterConfiguration> configList = new List<RailConverterConfiguration>();
                for (int index = 0; index < config.Count; index++)
                {
                    configList.Add(config[index]);
                }
                return configList;
            }
        }

        /// <summary>
        /// Deep copy: each element goes through its own Clone, and the new list is handed to the
        /// list constructor, which keeps it without copying again.
        /// </summary>
        public PowerArchitectureConfiguration Clone()
        {
            List<RailConverterConfiguration> configList = new List<RailConverterConfiguration>();
            for (int index = 0; index < config.Count; index++)
            {
                configList.Add(config[index].Clone());
            }
            return new PowerArchitectureConfiguration(configList);
        }
        
        public RailConverterConfiguration this[int index]
        {
            get { return config[index]; }
        }

        public int Count { get { return config.Count; } }

        public override bool Equals(object obj)
        {
            return Equals(obj as PowerArchitectureConfiguration);
        }

        public bool Equals(PowerArchitectureConfiguration other)
        {
            if (other == null)
            {
                return false;
            }
            EqualsBuilder equalsBuilder = new EqualsBuilder().Append(config, other.config,
                (lop, rop) =>
                {
                    // Order matters: lists [a, b] and [b, a] are not equal, and lists of different
                    // length are never equal.
                    if (lop.Count != rop.Count)
                    {
                        return false;
                    }
                    for (int index = 0; index < lop.Count; index++)
                    {
                        if (!lop[index].Equals(rop[index]))
                        {
                            return false;
                        }
                    }
                    return true;
                });
            return equalsBuilder.IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder().Append<RailConverterConfiguration>(config).GetHashCode();
        }

        public override string ToString()
        {
            return new ToStringBuilder(this).AppendMany<RailConverterConfiguration>("Rail Converter Configs", config).ToString();
        }
    }
}
