/*
 * Describes where a recording stands and the time to show for it, usually derived from
 * RecordingOptions and the current clock. The options constructor compares the time provider's Now
 * against the start and stop times. StatusString turns the state and stored time into display
 * text. READY and FAILED are shared instances with no time, and the public state constructors let
 * callers set any state, with or without a time.
 */
using Melmetix.Util;
using Capgemini.CommonObjectUtils;
using System;
using System.Linq;

namespace Melmetix.Core.Model
{
    public class RecordingStatus: IEquatable<RecordingStatus>
    {
        public enum State
        {
            READY,
            WAITING_TO_START,
            RECORDING,
            STOPPED,
            FAILED
        }
        private State state;
        /// <summary>
        /// Built from options, this is set only for WAITING_TO_START (holding the start time) and
        /// RECORDING (holding the stop time). StatusString calls get() on it in exactly those two
        /// states.
        /// </summary>
        private Option<DateTime> time;

        private static readonly string FORMAT_STARTING_TIME = "Starting {0:HH:mm}";
        private static readonly string FORMAT_STOPPING_TIME = "Stopping {0:HH:mm}";
        private static readonly string STOPPED_STATUS_STRING = "Stopped";
        private static readonly string FAILED_STATUS_STRING = "Failed";

        public static readonly RecordingStatus READY = new RecordingStatus(false);
        public static readonly RecordingStatus FAILED = new RecordingStatus(true);

        /// <summary>
        /// Private, so this path builds only the two static instances READY and FAILED; both leave
        /// the time empty.
        /// </summary>
        private RecordingStatus(bool isFailed = false)
        {
            if (isFailed)
            {
                state = State.FAILED;
                time = Option<DateTime>.None();
            }
            else
            {
                state = State.READY;
                time = Option<DateTime>.None();
            }
        }

        /// <summary>
        /// Reads the clock through SystemTimeProviderImpl; the two-argument overload takes the
        /// provider as a parameter so the current time can be supplied from elsewhere.
        /// </summary>
        public RecordingStatus(RecordingOptions options): this(options, new SystemTimeProviderImpl())
        {

        }

        /// <summary>
        /// Leaves the time empty, which suits states whose text needs no time: READY, STOPPED and
        /// FAILED.
        /// </summary>
        public RecordingStatus(State state)
        {
            this.state = state;
            this.time = Option<DateTime>.None();
        }

        public RecordingStatus(State state, DateTime time)
        {
            this.state = state;
            this.time = Option<DateTime>.Some(time);
        }
        public RecordingStatus(RecordingOptions options, SystemTimeProvider systemTimeProvider)
        {
            DateTime currentTime = systemTimeProvider.Now();
            
            // With a 10:00 start and an 11:30 stop: at 09:45 the state is WAITING_TO_START with
            // time 10:00; at 10:30 it is RECORDING with time 11:30; at 11:30 or later it is
            // STOPPED, because both checks are strict less-than.
            if(currentTime.CompareTo(options.StartTime) < 0)
            {
                state = State.WAITING_TO_START;
                time = Option<DateTime>.Some(options.StartTime);
            }
            else if (currentTime.CompareTo(options.StopTime) < 0)
            {
                state = State.RECORDING;
                time = Option<DateTime>.Some(options.StopTime);
            }
            else
            {
                state = State.STOPPED;
                time = Option<DateTime>.None();
            }
        }

        public State CurrentState
        {
            get
            {
                return state;
            }
        }

        public Option<string> StatusString
        {
            get
            {
                if(state == State.READY)
                {
                    return Option<string>.None();
                }
                else if (state == State.FAILED)
                {
                    return Option<string>.Some(FAILED_STATUS_STRING);
                }
                else if (state == State.WAITING_TO_START)
                {
                    // Shows only hours and minutes, so a 10:00 start gives "Starting 10:00".
                    return Option<string>.Some(string.Format(FORMAT_STARTING_TIME, time.get()));
                }
                else if (state == State.RECORDING)
                {
                    return Option<string>.Some(string.Format(FORMAT_STOPPING_TIME, time.get()));
                }
                else //state == State.STOPPED
                {
                    return Option<string>.Some(STOPPED_STATUS_STRING);
                }
            }
        }

        public override bool Equals(object obj)
        {
            return obj is RecordingStatus && Equals(obj as RecordingStatus);
        }

        /// <summary>
        /// Compares the times with Option's own equality function rather than default object
        /// equality.
        /// </summary>
        public bool Equals(RecordingStatus s)
        {
            return new EqualsBuilder()
                .Append(state, s.state, (x, y) => x == y)
                .Append(time, s.time, Option<DateTime>.EqualsFunc())
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(state)
                .Append(time)
                .GetHashCode();
        }

        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("State", state)
                .Append("Time", time)
                .ToString();
        }
    }
}
