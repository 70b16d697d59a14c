/*
 * A mutable value that holds a converter's on/off control source and turn-off mode, with equality,
 * hashing and text form all built from those two fields so equal configs hash alike.
 */
using System;
using Capgemini.CommonObjectUtils;

namespace Melmetix.Core
{
    public class OnOffConfig : IEquatable<OnOffConfig>
    {
        /// <summary>
        /// Defaults to pin-only control and immediate turn-off, the same off mode the
        /// single-argument constructor uses.
        /// </summary>
        public OnOffConfig()
            : this(OnOffControl.PIN_ONLY, TurnOffMode.OFF_IMMEDIATELY)
        {
        }

        public OnOffConfig(OnOffControl control)
            : this(control, TurnOffMode.OFF_IMMEDIATELY)
        {

        }

        public OnOffConfig(OnOffControl control, TurnOffMode offMode)
        {
            this.control = control;
            this.offMode = offMode;
        }

        private OnOffControl control;
        private TurnOffMode offMode;

        public OnOffControl Control
        {
            get { return control; }
            set { control = value; }
        }

        public TurnOffMode OffMode
        {
            get { return offMode; }
            set { offMode = value; }
        }

        public override bool Equals(object obj)
        {
            // A null or non-OnOffConfig argument yields false before the typed overload is
            // reached.
            return obj is OnOffConfig && this.Equals(obj as OnOffConfig);
        }

        public bool Equals(OnOffConfig other)
        {
            // Both fields must match for equality, each compared with the enum's == operator.
            return new EqualsBuilder()
                .Append(control, other.control, (x, y) => x == y)
                .Append(offMode, other.offMode, (x, y) => x == y)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(control)
                .Append(offMode)
                .GetHashCode();
        }

        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("On/ Off Control", control)
                .Append("Turn off mode", offMode)
                .ToString();
        }
    }
}
