using System;
using System.Collections.Generic;
using System.Linq;
using Melmetix.Core.Entity;
using Capgemini.CommonObjectUtils;
using Melmetix.Util;
using Melmetix.Core.Model;

namespace Melmetix.Core.Util
{
	/// <summary>
	/// A list of device to turn on their DC/DC outputs, with a delay associated with each device (expressed in ms).
	/// </summary>
	public class EnableDelayList : IEquatable<EnableDelayList>
	{
		#region Private Fields
		/// <summary>
		/// Order matters: Equals and ToString follow it, and Sorted and MergeSorted rebuild it.
		/// </summary>
		private List<EnableDelay> delays ;
		#endregion

		#region Constructor
		public EnableDelayList()
		{
			delays = new List<EnableDelay>();
		}

		/// <summary>
		/// Create a new instance of EnableDelayList running a command on a power conditioner.
		/// </summary>
		/// <param name="delay">Potential delay carried out by a power conditioner</param>
		public EnableDelayList(EnableDelay delay) : this ()
		{
			delays.Add(delay);
		}
		/// <summary>
		/// Create a new instance of EnableDelayList running a command on more than a power conditioner
		/// </summary>
		/// <param name="delays">Group of power conditioners carring out a potential delay value</param>
		public EnableDelayList(List<EnableDelay> delays) : this()
		{
			this.delays.AddRange(delays);
		}
		#endregion

		public EnableDelayList MergeSorted(EnableDelayList sorted)
		{
			// This copies, so neither this list nor the argument is changed.
			EnableDelayList merged = new EnableDelayList(delays);
			merged.delays.AddRange(sorted.delays);
            // The order comes from EnableDelay's own comparison. Duplicates are kept.
            merged.delays.Sort();
			return merged;
		}

        public EnableDelayList Sorted()
        {
            EnableDelayList cloned = new EnableDelayList(delays);
            cloned.delays.Sort();
            return cloned;
        }

		/// <summary>
		/// Returns a new list in the original order, or an empty one when no target has this
		/// address.
		/// </summary>
		public List<EnableDelay> Find(byte slaveAddress)
		{
			List<EnableDelay> foundDelays = new List<EnableDelay>();
			foreach(EnableDelay ed in delays)
			{
				if(ed.Target.SlaveAddress == slaveAddress)
				{
					foundDelays.Add(ed);
				}
			}
			return foundDelays;
		}

        /// <summary>
        /// Matching entries get a new target with the same page and delay. All other entries are
        /// added as they are, in the same order.
        /// </summary>
        public List<EnableDelay> AddressReplaced(byte slaveAddress, byte withAddress)
        {
            List<EnableDelay> changedDelays = new List<EnableDelay>();
            foreach (EnableDelay delay in delays)
            {
                if (delay.Target.SlaveAddress == slaveAddress)
                {
                    changedDelays.Add(new EnableDelay(new PMBusTarget(withAddress, delay.Target.TargetPage), delay.Delay));
                }
                else
                {
                    changedDelays.Add(delay);
                }
            }
            return changedDelays;
        }

		/// <summary>
		/// Returns a new list and leaves this instance unchanged.
		/// </summary>
		public List<EnableDelay> Deleted(byte slaveAddress)
		{
			List<EnableDelay> remains = new List<EnableDelay>();
			foreach(EnableDelay ed in delays)
			{
				if(ed.Target.SlaveAddress != slaveAddress)
				{
					remains.Add(ed);
				}
			}
			return remains;
		}
		/// <summary>
		/// Returns the live list, so changes made through it alter this instance and its hash code.
		/// </summary>
		public List<EnableDelay> Delays
		{
			get { return this.delays; }
		}


        #region Object.Equals, GetHashCode, ToString

        public override bool Equals(object obj)
		{
			// A null argument or a different type gives false.
			return (obj is EnableDelayList)
				&& this.Equals((EnableDelayList) obj);
		}

		#region IEquatable<EnableDelayList>
		public bool Equals(EnableDelayList other)
		{
			// The comparison is order-sensitive, so the same delays in a different order are not
			// equal.
			Func<List<EnableDelay>, List<EnableDelay>, bool> compareDelayList =
                (delay1, delay2) => (delay1.SequenceEqual(delay2));

            return new EqualsBuilder()
                .Append<List<EnableDelay>>(delays, other.delays, compareDelayList)
				.IsEquals;
		}
		#endregion

		public override int GetHashCode()
		{
			return new HashCodeBuilder().Append<EnableDelay>(delays).GetHashCode();
		}

		public override string ToString()
		{
			// For example, two delays give "d0, d1". No delays give "<empty>".
			if (delays.Count == 0) {
				return "<empty>";
			} else {
				string rv = delays[0].ToString();
				for(int i = 1; i < delays.Count; i++) {
					rv += ", " + delays[i];
				}
				return rv;
			}
		}
        #endregion

        /// <summary>
		/// Factory method to create
		/// </summary>
		/// <param name="slaveAddress">address of the device</param>
		/// <param name="delayA">delay before enabling output A, if any</param>
		/// <param name="delayB">delay before enabling output B, if any</param>
		/// <returns>the delays for the device's outputs, sorted</returns>
        public static EnableDelayList Create(byte slaveAddress, Option<int> delayA, Option<int> delayB)
		{
            Func<Page, int, EnableDelayList> pageToList =
                (page, delayMs) => {
                    PMBusTarget newTarget = new PMBusTarget(slaveAddress, page);
                    EnableDelay delay = new EnableDelay(newTarget, delayMs);
                    return new EnableDelayList(delay);
                };

            // Missing outputs produce no entry. For example, delayA = 30 and delayB = 30 give a
            // single Page.BOTH entry at 30, while 30 and 50 give separate PAGE_0 and PAGE_1
            // entries.
            if (delayA.isEmpty() && delayB.isEmpty()) {
                return new EnableDelayList();
            } else if (!delayA.isEmpty() && delayB.isEmpty()) {
                return pageToList(Page.PAGE_0, delayA.get());
            } else if (delayA.isEmpty() && !delayB.isEmpty()) {
                return pageToList(Page.PAGE_1, delayB.get());
            } else if (delayA.get() == delayB.get()) {
                return pageToList(Page.BOTH, delayA.get());
            } else {
                EnableDelayList listForPage0 = pageToList(Page.PAGE_0, delayA.get());
                EnableDelayList listForPage1 = pageToList(Page.PAGE_1, delayB.get());
                return MergeSingleSorted(listForPage0, listForPage1);
            }
		}

        // In this special context, the first items in each
        // list is the maximum in its list.
        private static EnableDelayList MergeSingleSorted(EnableDelayList listA,
                                                            EnableDelayList listB)
        {
            // Each argument holds exactly one entry here, the one Create built.
            EnableDelay a = listA.delays[0];
            EnableDelay b = listB.delays[0];
            // The smaller entry stays first and the other is appended, giving a two-item sorted
            // list. The argument list that is returned is the one modified.
            if (a.CompareTo(b) < 0) {
                listA.delays.Add(b);
                return listA;
            } else {
                listB.delays.Add(a);
                return listB;
            }
        }
    }
}
