/*
 * Represents a rail as a rail ID plus a stored phase count that is one less than the number in the
 * factory names, so a 4-phase rail stores 3. The factories build rails by phase count, and Phase
 * pairs a rail with a phase ID. Equality, hashing and ToString all use both fields, so two rails
 * with the same ID but different phase counts are different rails.
 */
using Melmetix.Util;
using Capgemini.CommonObjectUtils;
using System;
using System.Linq;


namespace Melmetix.Core.Entity
{
    public class Rail : IEquatable<Rail>
    {
        /// <summary>
        /// Stores 0, so isOnePhase is true for the result.
        /// </summary>
        public static Rail create1PhaseRail(int railId)
        {
            return new Rail(railId, 0);
        }

        public static Rail create2PhaseRail(int railId)
        {
            return new Rail(railId, 1);
        }

        public static Rail create4PhaseRail(int railId)
        {
            return new Rail(railId, 3);
        }

        public static Rail create6PhaseRail(int railId)
        {
            return new Rail(railId, 5);
        }

        public static Rail create8PhaseRail(int railId)
        {
            return new Rail(railId, 7);
        }

        private int railId;
        /// <summary>
        /// Zero-based: 0 means one phase, 1 means two phases and 7 means eight phases.
        /// </summary>
        private int phasesInRail;

        public const int RAIL_ID_START = 17;
        public Rail(int railId, int phasesInRail)
        {
            this.railId = railId;
            this.phasesInRail = phasesInRail;
        }

        public int Id { get { return railId; } }

        public int PhasesInRail { get { return phasesInRail; } }

        public RailPhase Phase(int phaseId)
        {
            return new RailPhase(this, phaseId);
        }

        /// <summary>
        /// Returns a new rail with the given ID and this rail's phase count, leaving this instance
        /// unchanged.
        /// </summary>
        public Rail RailUpdated(int railId)
        {
            return new Rail(railId, phasesInRail);
        }

        public bool isOnePhase()
        {
            return phasesInRail == 0;
        }
        public bool isTwoPhase()
        {
            return phasesInRail == 1;
        }
        /// <summary>
        /// True for stored values above 1, which covers the 4-, 6- and 8-phase factories but not
        /// the 1- or 2-phase ones.
        /// </summary>
        public bool isMultiConverters()
        {
            return phasesInRail > 1;
        }

        public Rail Clone()
        {
            return new Rail(railId, phasesInRail);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Rail);
        }

        public bool Equals(Rail other)
        {
            if (other == null)
            {
                return false;
            }
            return new EqualsBuilder()
                .Append(railId, other.railId)
                .Append(phasesInRail, other.phasesInRail)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(railId)
                .Append(phasesInRail)
                .GetHashCode();
        }

        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("Rail ID", railId)
                .Append("Phases in Rail", phasesInRail)
                .ToString();
        }
    }
}
