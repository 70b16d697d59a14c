/*
 * Output modes for DDC, kept as one bit (0 or 1) by UserGlobalConfigMarshaler.
 */
namespace Melmetix.Core
{
	public enum DDCOutputConfiguration
	{
		OEPN_DRAIN = 0,
		PUSH_PULL = 1
	}
}
