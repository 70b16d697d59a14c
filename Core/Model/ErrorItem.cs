/*
 * Holds one log entry as four read-only strings: a timestamp captured at construction, the source
 * slave address, the error type label and the details; the general exception passes an empty
 * source.
 */
using System;

namespace Melmetix.Core.Model
{
	/// <summary>
	/// Error
	/// </summary>
	public class ErrorItem
	{
		private string time;
		private string sourceSlaveAddress;
		private string type;
		private string details;

		/// <summary>
		/// Creates a new instance of ErrorItem.
		/// </summary>
        public ErrorItem(string sourceSlaveAddress, string type, string details)
		{
			DateTime now = DateTime.Now;
			// Local time without a year, e.g. "03-07 14:05:09", fixed once so the item never
			// re-reads the clock.
			time = now.ToString("MM-dd HH:mm:ss");
            this.sourceSlaveAddress = sourceSlaveAddress;
			this.type = type;
			this.details = details;
		}

		public string Time
		{
			get {return time;}
		}
		public string Source
		{
			get { return sourceSlaveAddress; }
		}
		public string Type
		{
			get { return type; }
		}
		public string Details
		{
			get { return details; }
		}
	}
}
