using System;
using CapgeminiUtils = Capgemini.CommonObjectUtils;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
  /// <summary>
  /// Equality and hash code use all three fields, which have public setters. An instance used as a
  /// dictionary or set key must not be changed.
  /// </summary>
  public class DDCConfig : IEquatable<DDCConfig>
  {
    private int phaseId;
    private int railId;
    private int phasesInRail;

    /// <summary>
    /// All three fields are zero.
    /// </summary>
    public DDCConfig() : this(0, 0, 0)
    {
    }

    /// <summary>
    /// Values are stored as given, with no check against the bit widths documented below.
    /// </summary>
    public DDCConfig(int phaseIdA, int railId, int maxRailPhaseId)
    {
      this.phaseId = phaseIdA;
      this.railId = railId;
      this.phasesInRail = maxRailPhaseId;
    }

    /// <summary>
    /// PhaseId is bits [7-5] </summary>
    /// <returns> PhaseId </returns>
    public int PhaseId
    {
      get { return phaseId; }
      set { this.phaseId = value; }
    }

    /// <summary>
    /// RailId is bits [4-0] </summary>
    /// <returns> RailId </returns>
    public int RailId
    {
      get { return railId; }
      set { this.railId = value; }
    }

    /// <summary>
    /// PhasesinRail is bits [2-0] </summary>
    /// <returns> PhasesinRail </returns>
    public int PhasesInRail
    {
      get { return phasesInRail; }
      set { this.phasesInRail = value; }
    }

    /// <summary>
    /// Clone() -> DDCConfig </summary>
    /// <returns> Deep copy of the object </returns>
    public DDCConfig Clone()
    {
      return new DDCConfig(phaseId, railId, phasesInRail);
    }

    /// <summary>
    /// CloneWithDifferentRail(railId) -> DDCConfig </summary>
    /// <returns> Clone with a new rail </returns>
    public DDCConfig CloneWithDifferentRail(int railId)
    {
      return new DDCConfig(phaseId, railId, phasesInRail);
    }

    /// <summary>
    /// CloneWithReducedRailSize(reducedBy) -> DDCConfig </summary>
    /// <returns> Clone with the phases in rail reduced by given amount </returns>
    public DDCConfig CloneWithReducedRailSize(int reducedBy)
    {
      // Never reduce below 0
      if (phasesInRail < reducedBy)
      {
        // A reduction larger than the current size leaves the size unchanged rather than clamping
        // it, e.g. 2 reduced by 3 stays 2.
        return Clone();
      }
      // Reducing by exactly the current size gives 0.
      return new DDCConfig(phaseId, railId, phasesInRail - reducedBy);
    }

    public override bool Equals(object obj)
    {
      // null or any other type gives false through the typed overload.
      return Equals(obj as DDCConfig);
    }

    public bool Equals(DDCConfig other)
    {
      if (other == null)
      {
        return false;
      }
      return new CapgeminiUtils.EqualsBuilder()
        .Append<int>(phaseId, other.phaseId)
        .Append<int>(railId, other.railId)
        .Append<int>(phasesInRail, other.phasesInRail)
        .IsEquals;
    }

    public override int GetHashCode()
    {
      return new CapgeminiUtils.HashCodeBuilder()
        .Append(phaseId)
        .Append(railId)
        .Append(phasesInRail)
        .GetHashCode();
    }

    public override string ToString()
    {
      return new CapgeminiUtils.ToStringBuilder(this)
        .Append<int>("Phase ID", phaseId)
        .Append<int>("Rail ID", railId)
        .Append<int>("Phases in Rail", phasesInRail)
        .ToString();
    }
  }
}
