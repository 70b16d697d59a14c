/*
 * Converts an OnOffConfig to and from a single byte by OR-ing and masking its enum values.
 */
namespace Melmetix.Core
{
    public class OnOffConfigMarshaler
    {
        const byte UNUSED_BITS7TO5 = 0;
        const byte UNUSED_BIT1 = 0x02;

        public static byte[] marshal(OnOffConfig config)
        {
            byte controlToMarshal = (byte)config.Control;
            byte offModeToMarshal = (byte)config.OffMode;
            // Bit 1 is always set on write, but unmarshal ignores it, since only bits 4 to 2 (mask
            // 0x1C) and bit 0 are read back.
            byte byteToWrite = (byte)(controlToMarshal | UNUSED_BIT1 | offModeToMarshal);
            return new byte[] { byteToWrite };
        }

        public static OnOffConfig unmarshal(byte[] data)
        {
            byte configByte = data[0];
            byte controlFieldMask = 0x1C;
            byte turnOffModeMask = 0x01;
            byte controlRaw = (byte)(configByte & controlFieldMask);
            byte turnOffModeRaw = (byte)(configByte & turnOffModeMask);
            return new OnOffConfig((OnOffControl)controlRaw, (TurnOffMode)turnOffModeRaw);
        }
    }
}
