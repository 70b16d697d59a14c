using System;
using Melmetix.Core.Entity;
using Capgemini.CommonObjectUtils;

namespace Melmetix.Core.Model
{
	/// <summary>
	/// Sequence of enabling Output's A and B
	/// </summary>
	public class EnableDelay : IComparable<EnableDelay>
	{
		private PMBusTarget target;
		private int delayMs;

		/// <summary>
		/// Create a new instance of EnableDelay
		/// </summary>
		/// <param name="target">Power conditioner to enable output A or B</param>
		/// <param name="delayMs">Delay before enabling</param>
		public EnableDelay(PMBusTarget target, int delayMs)
		{
			this.target = target;
			this.delayMs = delayMs;
		}

		/// <summary>
		/// Target to enable output
		/// </summary>
		public PMBusTarget Target
		{
			get { return this.target; }
			set {this.target = value;}
		}

		/// <summary>
		/// Delay in miliseconds
		/// </summary>
		public Int32 Delay
		{
			get { return this.delayMs; }
			set {this.delayMs = value;}
		}

		public override bool Equals(object obj)
		{
			EnableDelay delay = obj as EnableDelay;
			if (delay == null)
			{
				return false;
			}
			return (new EqualsBuilder().Append(target, delay.target)
					.Append(delayMs, delay.delayMs, (x,y)=>x==y).IsEquals);
		}

		public override int GetHashCode()
		{
			return new HashCodeBuilder().Append(target).Append(delayMs).GetHashCode();
		}

		public override string ToString()
		{
			ToStringBuilder toStr = new ToStringBuilder(this);
			toStr.Append("Target", target).Append("DelayMs", delayMs);
			return toStr.ToString();
		}

		#region IComparable<EnableDelay> Members
		public int CompareTo(EnableDelay other)
		{
			// Entries sort by delay ascending, so the output enabled earliest comes first. Equal
			// delays fall back to the target's ordering. A null other throws here.
			if (delayMs < other.delayMs)
			{
				return -1;
			}
			else if (delayMs > other.delayMs)
			{
				return 1;
			}
			else
			{
				return target.CompareTo(other.target);
			}
		}
		#endregion
	}
}
