/*
 * Holds an optional voltage and an optional current for an electrical input or output, and derives
 * power from them. Equality compares voltage and current with the comparer from
 * Option<double>.EqualsFuncDouble. Power is derived and takes no part in equality.
 */
using System;
using CapgeminiUtils = Capgemini.CommonObjectUtils;
using Melmetix.Util;

namespace Melmetix.Core.Entity
{
  public class ElectricalInOut
  {
    private Option<double> voltage;
    private Option<double> current;


    /// <summary>
    /// Both readings start as None, so Power stays None until both are set.
    /// </summary>
    public ElectricalInOut()
    {
      voltage = Option<double>.None();
      current = Option<double>.None();
    }

    public ElectricalInOut(Option<double> voltage, Option<double> current)
    {
      this.voltage = voltage;
      this.current = current;
    }

    public Option<double> Voltage
    {
      get
      {
        return voltage;
      }
      set
      {
        this.voltage = value;
      }
    }

    public Option<double> Current
    {
      get
      {
        return current;
      }
      set
      {
        this.current = value;
      }
    }

    /// <summary>
    /// Power is the absolute value of the product, so a negative reading still gives positive
    /// power: 12 and -2.5 give 30. If either reading is None, the result is None.
    /// </summary>
    public Option<double> Power
    {
      get
      {
        if (this.voltage.isEmpty() || this.current.isEmpty())
        {
          return Option<double>.None();
        }
        else
        {
          return Option<double>.Some(Math.Abs(this.voltage.get() * this.current.get()));
        }
      }
    }

    /// <summary>
    /// Builds a new object over the same two Option values; a later setter call on either object
    /// does not change the other's fields.
    /// </summary>
    public ElectricalInOut Clone()
    {
      return new ElectricalInOut(voltage, current);
    }

    public override bool Equals(object obj)
    {
      ElectricalInOut other = obj as ElectricalInOut;
      if (other == null)
      {
        return false;
      }

      Func<Option<double>, Option<double>, bool> eq = Option<double>.EqualsFuncDouble();
      return new CapgeminiUtils.EqualsBuilder()
        .Append(voltage, other.voltage, eq)
        .Append(current, other.current, eq)
        .IsEquals;
    }

    public override int GetHashCode()
    {
      return new CapgeminiUtils.HashCodeBuilder()
        .Append(voltage)
        .Append(current)
        .GetHashCode();
    }

    public override string ToString()
    {
      return new CapgeminiUtils.ToStringBuilder(this)
        .Append<Option<double>>("Voltage", voltage)
        .Append<Option<double>>("Current", current)
        .ToString();
    }
  }
}
