/*
 * Holds three broadcast settings of a DDC device, each an enable flag paired with a group ID: Vout
 * command broadcast response, operation broadcast response and power-fail response. Equality,
 * hashing and ToString all cover the same six fields. DDCGroupMarshaler converts the object to and
 * from bytes, one byte for each pair.
 */
using System;
using Capgemini.CommonObjectUtils;
namespace Melmetix.Core
{
  public class DDCGroup : IEquatable<DDCGroup>
  {
    /// <summary>
    /// DDCGroupMarshaler writes each enable flag as bit 5 (0x20) of the same byte that holds its
    /// group ID.
    /// </summary>
    private bool enableVoutCommandBroadcastResponse;
    /// <summary>
    /// Group IDs are not range-checked here. A round trip through DDCGroupMarshaler keeps only 0 to
    /// 31, since unmarshal reads just the low five bits.
    /// </summary>
    private int groupIdVoutCommandBroadcastResponse;
    private bool enableOperationBroadcast;
    private int groupIdOperationBroadcast;
    private bool enablePowerFailResponse;
    private int groupIdPowerFail;

    /// <summary>
    /// By default all three responses are disabled, with group ID 0.
    /// </summary>
    public DDCGroup() : this(false, 0, false, 0, false, 0)
    {
    }

    public DDCGroup(bool enableVoutCommandBroadcastResponse, int groupIdVoutCommandBroadcastResponse,
    bool enableOperationBroadcast, int groupIdOperationBroadcast, bool enablePowerFailResponse, int groupIdPowerFail)
    {
      this.enableVoutCommandBroadcastResponse = enableVoutCommandBroadcastResponse;
      this.groupIdVoutCommandBroadcastResponse = groupIdVoutCommandBroadcastResponse;
      this.enableOperationBroadcast = enableOperationBroadcast;
      this.groupIdOperationBroadcast = groupIdOperationBroadcast;
      this.enablePowerFailResponse = enablePowerFailResponse;
      this.groupIdPowerFail = groupIdPowerFail;
    }

    public bool EnableVoutCommandBroadcastResponse
    {
      get { return enableVoutCommandBroadcastResponse; }
      set { this.enableVoutCommandBroadcastResponse = value; }
    }

    public int GroupIdVoutCommandBroadcastResponse
    {
      get { return groupIdVoutCommandBroadcastResponse; }
      set { this.groupIdVoutCommandBroadcastResponse = value; }
    }
    /// <summary>
    /// Backed by enableOperationBroadcast; GroupIdOperationBroadcastResponse and
    /// GroupIdPowerFailResponse likewise map to shorter field names.
    /// </summary>
    public bool EnableOperationBroadcastResponse
    {
      get { return enableOperationBroadcast; }
      set { this.enableOperationBroadcast = value; }
    }

    public int GroupIdOperationBroadcastResponse
    {
      get { return groupIdOperationBroadcast; }
      set { this.groupIdOperationBroadcast = value; }
    }
    public bool EnablePowerFailResponse
    {
      get { return enablePowerFailResponse; }
      set { this.enablePowerFailResponse = value; }
    }


    public int GroupIdPowerFailResponse
    {
      get { return groupIdPowerFail; }
      set { this.groupIdPowerFail = value; }
    }

    /// <summary>
    /// Anything that is not a DDCGroup becomes null through as, and the typed Equals then returns
    /// false.
    /// </summary>
    public override bool Equals(object obj)
    {
      return Equals(obj as DDCGroup);
    }

    public bool Equals(DDCGroup other)
    {
      if (other == null)
      {
        return false;
      }
      return new EqualsBuilder()
        .Append(enableVoutCommandBroadcastResponse, other.enableVoutCommandBroadcastResponse)
        .Append(groupIdVoutCommandBroadcastResponse, other.groupIdVoutCommandBroadcastResponse)
        .Append(enableOperationBroadcast, other.enableOperationBroadcast)
        .Append(groupIdOperationBroadcast, other.groupIdOperationBroadcast)
        .Append(enablePowerFailResponse, other.enablePowerFailResponse)
        .Append(groupIdPowerFail, other.groupIdPowerFail)
        .IsEquals;
    }

    /// <summary>
    /// Hashes the same six fields, in the same order, that Equals compares.
    /// </summary>
    public override int GetHashCode()
    {
      return new HashCodeBuilder()
        .Append(enableVoutCommandBroadcastResponse)
        .Append(groupIdVoutCommandBroadcastResponse)
        .Append(enableOperationBroadcast)
        .Append(groupIdOperationBroadcast)
        .Append(enablePowerFailResponse)
        .Append(groupIdPowerFail)
        .GetHashCode();
    }

    public override string ToString()
    {
      return new ToStringBuilder(this)
        .Append("Enable Vout Command Broadcast Response", enableVoutCommandBroadcastResponse)
        .Append<int>("Group ID Vout Command Broadcast", groupIdVoutCommandBroadcastResponse)
        .Append("Enable Operation Broadcast Response", enableOperationBroadcast)
        .Append<int>("Group Operation Broadcast", groupIdOperationBroadcast)
        .Append("Enable Power Fail Response", enablePowerFailResponse)
        .Append<int>("Group ID Power Fail Broadcast", groupIdPowerFail)
        .ToString();
    }
  }
}
