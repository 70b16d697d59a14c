/*
 * Low-level I2C access by slave address and command byte: open, versions, bus frequency, raw
 * writes, and reads of a given length.
 */
namespace Melmetix.Core
{
	public interface PMBusI2CWrapper
	{
		void Open();

		ulong GetDllVersion();

		ushort GetAdapterDeviceVersion();

		ushort SetI2CFrequency(ushort frequency);

		ushort GetI2CFrequency();

		void Write(byte slaveAddress, byte command);

		void Write(byte slaveAddress, byte command, byte[] data);

		byte[] Read(byte slaveAddress, byte command, ushort length);
	}
}
