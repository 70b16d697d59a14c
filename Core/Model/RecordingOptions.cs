/*
 * Holds the time window and sampling rate of a recording: a start time, a stop time, and the
 * number of pollings between records, which is exposed as Frequency. RecordingStatus reads
 * StartTime and StopTime to decide its state. Fields are set only in the constructor, and equality
 * and hashing cover all three.
 */
using Capgemini.CommonObjectUtils;
using System;
using System.Linq;

namespace Melmetix.Core.Model
{
    public class RecordingOptions
    {
        private DateTime startTime;
        private DateTime stopTime;
        private int numberOfPollingsBetweenRecord;

        /// <summary>
        /// Derives the stop time from a duration: a 10:00 start with 90 minutes gives an 11:30
        /// stop. A negative duration puts the stop before the start.
        /// </summary>
        public RecordingOptions(DateTime startTime, int durationInMinutes, int numberOfPollingsBetweenRecord)
            : this(startTime, startTime.AddMinutes(durationInMinutes), numberOfPollingsBetweenRecord)
        {
            
        }
        public RecordingOptions(DateTime startTime, DateTime stopTime, int numberOfPollingsBetweenRecord)
        {
            this.startTime = startTime;
            this.stopTime = stopTime;
            this.numberOfPollingsBetweenRecord = numberOfPollingsBetweenRecord;
        }

       
        public DateTime StartTime
        {
            get { return startTime; }
        }

        
        public DateTime StopTime
        {
            get { return stopTime; }
        }

       
        public int Frequency
        {
            get { return numberOfPollingsBetweenRecord; }
        }

        public override bool Equals(object obj)
        {
            // Null and non-RecordingOptions arguments both fail the is test, so the as-cast below
            // always yields a non-null value.
            if (!(obj is RecordingOptions))
            {
                return false;
            }
            RecordingOptions other = obj as RecordingOptions;
            return new EqualsBuilder()
                .Append(this.startTime, other.startTime)
                .Append(this.stopTime, other.stopTime)
                .Append(this.numberOfPollingsBetweenRecord, other.numberOfPollingsBetweenRecord)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(this.startTime)
                .Append(this.stopTime)
                .Append(this.numberOfPollingsBetweenRecord)
                .GetHashCode();
        }

        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("Start Time", this.startTime)
                .Append("Stop Time", this.stopTime)
                .Append("Frequency", this.numberOfPollingsBetweenRecord)
                .ToString();
        }
    }
}
