/*
 * Identifies one PMBus device target as a slave address plus a page, with value equality, hashing
 * and ordering so that targets can be compared, used as keys or sorted. Ordering sorts by address
 * first and then by page.
 */
using System;
using Capgemini.CommonObjectUtils;

namespace Melmetix.Core.Entity
{
    public class PMBusTarget : IEquatable<PMBusTarget>, IComparable<PMBusTarget>
    {
        private Byte slaveAddress;
        private Page page;

        public PMBusTarget(Byte slaveAddress, Page page)
        {
            this.slaveAddress = slaveAddress;
            this.page = page;
        }

        public Byte SlaveAddress { get { return slaveAddress; } }
        public Page TargetPage { get { return page; } }

        public override String ToString()
        {
            // "?" stays for any page value other than the three handled here. BOTH adds no suffix,
            // so address 0x20 on PAGE_0 prints "PMBusTarget: 0x20A" and on BOTH prints
            // "PMBusTarget: 0x20".
            String pageString = "?";
            if (page == Page.BOTH)
            {
                pageString = "";
            }
            else if (page == Page.PAGE_0)
            {
                pageString = "A";
            }
            else if (page == Page.PAGE_1)
            {
                pageString = "B";
            }

            return String.Format("PMBusTarget: 0x{0:X2}{1}", slaveAddress, pageString);
        }

        public override Boolean Equals(object obj)
        {
            return obj is PMBusTarget && Equals((PMBusTarget)obj);
        }

        public Boolean Equals(PMBusTarget other)
        {
            // Two targets are equal only when both the address and the page match, and GetHashCode
            // hashes the same two fields.
            return new EqualsBuilder()
                .Append(slaveAddress, other.slaveAddress)
                .Append(page, other.page, (x, y) => x == y)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(slaveAddress)
                .Append(page).GetHashCode();
        }

        /// <summary>
        /// Compares numerically by address, so 0x10 sorts before 0x20 whatever the pages are. The
        /// page order from Page.CompareTo only breaks ties.
        /// </summary>
        public int CompareTo(PMBusTarget target)
        {
            if (slaveAddress < target.slaveAddress)
            {
                return -1;
            }
            else if (slaveAddress > target.slaveAddress)
            {
                return 1;
            }
            return page.CompareTo(target.page);
        }

        /// <summary>
        /// The single-argument form always targets Page.BOTH.
        /// </summary>
        public static PMBusTarget create(Byte slaveAddress)
        {
            return new PMBusTarget(slaveAddress, Page.BOTH);
        }

        public static PMBusTarget create(Byte slaveAddress, Page page)
        {
            return new PMBusTarget(slaveAddress, page);
        }
    }
}
