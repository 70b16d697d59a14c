/*
 * Packs UserGlobalConfig into two bytes, low byte first, and unpacks them. The high byte holds
 * bits 15 to 8: unused 15 to 13, MonConfig at 12, unused 11 to 10, and VSense at 9 to 8. The low
 * byte holds unused 7, DDCOutput at 6, unused 5, DisableSmbusTimeouts at 4, unused 3, Sync at 2 to
 * 1, and unused 0.
 */
namespace Melmetix.Core
{
	public class UserGlobalConfigMarshaler
	{
		public static byte[] marshal(UserGlobalConfig config)
		{
			byte highByte = (byte)(
				(config.UnusedBits1513 << 5)
				| ((int)config.MonConfig << 4)
				| (config.UnusedBits1110 << 2)
				| (int)config.VSense);

			byte lowByte = (byte)(
				(config.UnusedBit7 ? 0x80 : 0)
				| ((int)config.DDCOutput << 6)
				| (config.UnusedBit5 ? 0x20 : 0)
				| (config.DisableSmbusTimeouts ? 0x10 : 0)
				| (config.UnusedBit3 ? 0x08 : 0)
				| ((int)config.Sync << 1)
				| (config.UnusedBit0 ? 0x01 : 0));

			return new byte[] { lowByte, highByte };
		}

		public static UserGlobalConfig unmarshal(byte[] data)
		{
			// Needs at least two bytes; for example, a low byte of 0x56 gives DDCOutput 1,
			// timeouts disabled, and Sync 3.
			byte lowByte = data[0];
			byte highByte = data[1];

			return new UserGlobalConfig(
				(highByte & 0xE0) >> 5,
				(VmonTmonConfig)((highByte & 0x10) >> 4),
				(highByte & 0x0C) >> 2,
				(VsenseSelect)(highByte & 0x03),
				(lowByte & 0x80) != 0,
				(DDCOutputConfiguration)((lowByte & 0x40) >> 6),
				(lowByte & 0x20) != 0,
				(lowByte & 0x10) != 0,
				(lowByte & 0x08) != 0,
				(SyncIoControl)((lowByte & 0x06) >> 1),
				(lowByte & 0x01) != 0);
		}
	}
}
