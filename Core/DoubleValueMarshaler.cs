/*
 * Converts a double to and from the raw bytes of a bus value.
 */
namespace Melmetix.Core
{
	public interface DoubleValueMarshaler
	{
		double unmarshal(byte[] data);
		byte[] marshal(double value);
	}
}
