/*
 * Pairs a rail with the slave address of the converter that acts as its master, and defines an
 * order for such pairs. CompareTo puts rails with more phases first. Among rails with equal phase
 * counts, it puts lower master addresses first.
 */
using Capgemini.CommonObjectUtils;
using System;
using System.Linq;

namespace Melmetix.Core.Entity
{
    public class RailMaster: IEquatable<RailMaster>, IComparable<RailMaster>
    {
        private Rail rail;
        private byte masterSlaveAddress;

        public RailMaster(Rail rail, byte masterSlaveAddress)
        {
            this.rail = rail;
            this.masterSlaveAddress = masterSlaveAddress;
        }
        /// <summary>
        /// Calls get() on master.SlaveAddress, so the converter must already have an address.
        /// </summary>
        public RailMaster(Rail rail, DCDCConverter master)
        {
            this.rail = rail;
            this.masterSlaveAddress = master.SlaveAddress.get();
        }

        public Rail Rail
        {
            get
            {
                return rail;
            }
        }

        public byte MasterAddress
        {
            get
            {
                return masterSlaveAddress;
            }
        }

        public RailMaster Clone()
        {
            return new RailMaster(rail.Clone(), masterSlaveAddress);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RailMaster);
        }

        public bool Equals(RailMaster other)
        {
            if (other == null)
            {
                return false;
            }
            return new EqualsBuilder()
                .Append(rail, other.rail)
                .Append(masterSlaveAddress, other.masterSlaveAddress)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(rail)
                .Append(masterSlaveAddress)
                .GetHashCode();
        }

        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("Rail", rail)
                .Append("Master", masterSlaveAddress)
                .ToString();
        }

        /// <summary>
        /// Equal pairs give 0. A rail with fewer phases than other sorts after it: stored counts 1
        /// against 3 return 1. With equal phase counts, a higher master address returns 1. Every
        /// remaining case returns -1.
        /// </summary>
        public int CompareTo(RailMaster other)
        {
            if (Equals(other))
            {
                return 0;
            }
            else if (this.rail.PhasesInRail < other.rail.PhasesInRail)
            {
                return 1;
            }
            else if(this.rail.PhasesInRail == other.rail.PhasesInRail && this.masterSlaveAddress > other.masterSlaveAddress)
            {
                return 1;
            }
            return -1;
        }
    }
}
