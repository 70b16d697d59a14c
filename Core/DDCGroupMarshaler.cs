/*
 * Converts a DDCGroup to and from a five-byte frame: a length byte of 4, a reserved zero byte,
 * then one byte each for the Vout, operation and power-fail settings.
 */
using System;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
  public class DDCGroupMarshaler
  {

    public static byte[] marshal(DDCGroup ddcGroup)
    {
      byte length = 4;
      byte reservedByte = 0;
      byte voutGroupId = marshalResponse(ddcGroup.EnableVoutCommandBroadcastResponse, ddcGroup.GroupIdVoutCommandBroadcastResponse);
      byte operationGroupId = marshalResponse(ddcGroup.EnableOperationBroadcastResponse, ddcGroup.GroupIdOperationBroadcastResponse);
      byte powerfailGroupId = marshalResponse(ddcGroup.EnablePowerFailResponse, ddcGroup.GroupIdPowerFailResponse);
      return new byte[] { length, reservedByte, voutGroupId, operationGroupId, powerfailGroupId };
    }

    private static byte marshalResponse(bool enable, int groupId)
    {
      // Enable goes in bit 5 and the group ID below it, cut to six bits: enable true with ID 7
      // gives 0x20 | 7 = 0x27.
      int enableMasked = enable ? 0x20 : 0x00;
      int marshalled = (enableMasked | groupId) & 0x3F;
      return (byte)marshalled;
    }

    public static DDCGroup unmarshal(byte[] data)
    {
      // Only bytes 2 to 4 are read; the length and reserved bytes are not checked.
      Tuple<bool, int> voutGroup = extractOption(data[2]);
      Tuple<bool, int> operationGroup = extractOption(data[3]);
      Tuple<bool, int> powerFailGroup = extractOption(data[4]);
      return new DDCGroup(voutGroup.Item1, voutGroup.Item2, operationGroup.Item1, operationGroup.Item2, powerFailGroup.Item1, powerFailGroup.Item2);
    }

    private static Tuple<bool, int> extractOption(byte option)
    {
      // Reverses marshalResponse but keeps only bits 4-0 for the ID: 0x27 yields true and 7.
      bool enableVoutResponse = !((option & 0x20) == 0);
      int voutGroupId = (option & 0x1F);
      return Tuple.Create(enableVoutResponse, voutGroupId);
    }
  }
}
