/*
 * Packs a DDCConfig into two bytes and back: the first byte holds PhasesInRail in bits 2-0, and
 * the second holds PhaseId in bits 7-5 and RailId in bits 4-0.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
  public class DDCConfigMarshaler
  {
    public static byte[] marshal(DDCConfig config)
    {
      // Example: PhaseId 2 and RailId 5 give 0x40 | 0x05 = 0x45. RailId is not masked, so it must
      // fit in five bits.
      byte phaseIdMasked = (byte) (config.PhaseId << 5);
      byte railIdMasked = (byte) config.RailId;
      byte byte0 = (byte) (phaseIdMasked | railIdMasked);

      byte byte1 = 0; // Bit [7] is reserved
      byte masterMasked = (byte) config.PhasesInRail;
      byte byte1MasterMasked = (byte) (byte1 | masterMasked);

      return new byte[] {byte1MasterMasked, byte0};
    }

    public static DDCConfig unmarshal(byte[] data)
    {
      byte byte0 = data[0];
      byte byte1 = data[1];

      byte phaseIdMask = 0xE0;
      byte railIdMask = 0x1F;
      int phaseId = (byte1 & phaseIdMask) >> 5;
      int railId = (byte1 & railIdMask);
      byte masterMask = 0x07;
      int phasesInRail = (byte0 & masterMask);

      return new DDCConfig(phaseId, railId, phasesInRail);
    }
  }
}
