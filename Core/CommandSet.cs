/*
 * Names the bus commands the converters understand and the values for the OPERATION command, and
 * declares CommandSet, which turns a command name into a byte and back, gives a command's data
 * length, converts values to and from bytes, says whether a command depends on the selected page,
 * and describes a command for a page.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Core.Util;

namespace Melmetix.Core
{
	/// <summary>
	/// Names of commands; code that needs the byte for a command can ask CommandSet.GetCommandByte
	/// rather than cast the enum.
	/// </summary>
	public enum CommandWord
	{
		PAGE = 0x00,
		OPERATION = 0x01,
		ON_OFF_CONFIG = 0x02,
		CLEAR_FAULTS = 0x03,
		STORE_DEFAULT_ALL = 0x11,
		RESTORE_DEFAULT_ALL = 0x12,
		STORE_USER_ALL = 0x15,
		RESTORE_USER_ALL = 0x16,
		VOUT_COMMAND = 0x21,
		VOUT_MAX = 0x24,
		VOUT_MARGIN_HIGH = 0x25,
		VOUT_MARGIN_LOW = 0x26,
		VOUT_DROOP = 0x28,
		FREQUENCY_SWITCH = 0x33,
		VOUT_OV_FAULT_LIMIT = 0x40,
		VOUT_UV_FAULT_LIMIT = 0x44,
		IOUT_OC_FAULT_LIMIT = 0x46,
		OT_FAULT_LIMIT = 0x4F,
		OT_WARN_LIMIT = 0x51,
		VIN_OV_FAULT_LIMIT = 0x55,
		VIN_OV_WARN_LIMIT = 0x57,
		VIN_UV_WARN_LIMIT = 0x58,
		VIN_UV_FAULT_LIMIT = 0x59,
		POWER_GOOD_ON = 0x5E,
		STATUS_VOUT = 0x7A,
		STATUS_IOUT = 0x7B,
		STATUS_INPUT = 0x7C,
		STATUS_TEMPERATURE = 0x7D,
		READ_VIN = 0x88,
		READ_IIN = 0x89,
		READ_VOUT = 0x8B,
		READ_IOUT = 0x8C,
		READ_TEMPERATURE_1 = 0x8D,
		MFR_ID = 0x99,
		MFR_MODEL = 0x9A,
		MFR_REVISION = 0x9B,
		MFR_SERIAL = 0x9E,
		DDC_CONFIG = 0xD3,
		MULTI_PHASE_RAMP_GAIN = 0xD5,
		DDC_GROUP = 0xE2,
		DEVICE_ID = 0xE4,
		IOUT_AVG_OC_FAULT_LIMIT = 0xE7,
		USER_GLOBAL_CONFIG = 0xE9,
		RESTORE_FACTORY = 0xF4,
		SECURITY_LEVEL = 0xFA,
		PRIVATE_PASSWORD = 0xFB,
		PUBLIC_PASSWORD = 0xFC,
		UNPROTECT = 0xFD,
	}

	public enum ConverterOperation
	{
		IMMEDIATE_OFF = 0x00,
		SOFT_OFF = 0x40,
		NORMINAL_ON = 0x80,
		MARGIN_LOW_ON = 0x50,
		MARGIN_HIGH_ON = 0x60
	}

	public interface CommandSet
	{
		byte GetCommandByte(CommandWord command);
		/// <summary>
		/// Returns a ushort, the same type PMBusI2CWrapper.Read takes as its length.
		/// </summary>
		ushort GetLength(CommandWord command);
		byte[] Marshal(CommandWord command, object data);
		object Unmarshal(CommandWord command, byte[] data);
		/// <summary>
		/// True for commands whose meaning depends on the page selected with PAGE.
		/// </summary>
		bool IsPageScoped(CommandWord command);
		bool isCommandWord(byte command, CommandWord word);
		CommandWord GetCommandWord(byte command);
		string GetDescription(CommandWord command, Page page);
	}
}
