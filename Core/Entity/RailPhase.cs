/*
 * Identifies one phase of a rail and converts between that form and DDCConfig, which carries phase
 * ID, rail ID and phase count as flat values. FromDDCConfig and toDDCConfig map over Option, so an
 * empty input gives an empty output. For a present value, Config builds the same DDCConfig that
 * toDDCConfig does. Equality and hashing use the phase ID and the whole Rail, so the phase count
 * is part of the comparison.
 */
using Melmetix.Util;
using Capgemini.CommonObjectUtils;
using System;
using System.Linq;

namespace Melmetix.Core.Entity
{
    public class RailPhase : IEquatable<RailPhase>
    {
        private Rail rail;
        private int phaseId;
        public RailPhase(Rail rail, int phaseId)
        {
            this.rail = rail;
            this.phaseId = phaseId;
        }

        public static Option<RailPhase> FromDDCConfig(Option<DDCConfig> config)
        {
            return config.map(c => {
                // A new Rail is built from the config values on each call, so rails from separate
                // configs are linked only through Rail equality, not by reference.
                Rail r = new Rail(c.RailId, c.PhasesInRail);
                return new RailPhase(r, c.PhaseId);
            });
        }

        public static Option<DDCConfig> toDDCConfig(Option<RailPhase> railPhase)
        {
            return railPhase.map(r => {
                    return new DDCConfig(r.phaseId, r.Rail.Id, r.Rail.PhasesInRail);
                });
        }
        
        public Rail Rail
        {
            get
            {
                return rail;
            }
        }
        public int PhaseId
        {
            get
            {
                return phaseId;
            }
        }

        public DDCConfig Config
        {
            get
            {
                return new DDCConfig(phaseId, rail.Id, rail.PhasesInRail);
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RailPhase);
        }

        public bool Equals(RailPhase other)
        {
            if (other == null)
            {
                return false;
            }
            return new EqualsBuilder()
                .Append(phaseId, other.phaseId)
                .Append(rail, other.rail)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            return new HashCodeBuilder()
                .Append(phaseId)
                .Append(rail)
                .GetHashCode();
        }

        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("Phase ID", phaseId)
                .Append("Rail", rail)
                .ToString();
        }
    }
}
