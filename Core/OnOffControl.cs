/*
 * Choices of on/off control, each with a fixed byte value.
 */
namespace Melmetix.Core
{
	public enum OnOffControl
	{
		POWER_ON = 0x00,
		PIN_ONLY = 0x14,
		COMMAND_ONLY = 0x18
	}
}
