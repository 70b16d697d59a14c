/*
 * Holds a per-instance table that maps each supported PMBus CommandWord to its CommandDetails, and
 * answers every query by looking up that table: payload length, whether the command acts per page,
 * a log description, and the functions that turn a typed value into a command body and back.
 * Marshal and Unmarshal run the stored converter. On any failure they log it and rethrow it as
 * LGA80DException, masking the payload of the password and unprotect commands. The command byte is
 * the enum's own numeric value, so moving between bytes and CommandWord is a plain cast.
 * Converters used by many entries are static delegates defined after the table.
 */
namespace Melmetix.Core
{
    using System;
    using System.Collections.Generic;
    using Melmetix.Core.Entity;
    using Melmetix.Core.Exceptions;
    using Melmetix.Util;

    /// <summary>
    /// Represents a full instruction for any PMBus command understood by the converters.
    /// </summary>
    public class CommandSetImpl : CommandSet
    {
        /// <summary>
        /// The cast takes the enum's underlying value, so each CommandWord member's number is its
        /// command code. No table lookup is made, so this works even for words with no entry.
        /// </summary>
        public byte GetCommandByte(CommandWord command)
        {
            return (byte)command;
        }

        /// <summary>
        /// Indexing the table throws KeyNotFoundException for a CommandWord with no entry, and
        /// IsPageScoped and GetDescription do the same. Lengths run from 0 for action-only commands
        /// such as CLEAR_FAULTS up to 32 for the MFR strings and UNPROTECT.
        /// </summary>
        public ushort GetLength(CommandWord command)
        {
            return commands[command].length;
        }

        /// <summary>
        /// Any exception from the lookup or the converter is logged and rethrown as LGA80DException
        /// with the original as inner exception. One example is InvalidCastException when data is
        /// not the type the entry casts to.
        /// </summary>
        public byte[] Marshal(CommandWord command, object data)
        {
            try
            {
                return commands[command].marshaler(data);
            }
            catch (Exception e)
            {
                // For PRIVATE_PASSWORD, PUBLIC_PASSWORD and UNPROTECT the data is written as ***
                // so the value stays out of the message and the log. The {0:X2} format prints the
                // code as two upper-case hex digits.
                string message = string.Format("Failed to marshal for command 0x{0:X2} of data {1}", GetCommandByte(command), isSecret(command) ? "***" : data.ToString());
                logger.Error(message);
                throw new LGA80DException(message, e);
            }
        }

        /// <summary>
        /// Works like Marshal in reverse: the stored unmarshaler turns the received body into the
        /// entry's value type. Any failure is logged and wrapped in LGA80DException, for example an
        /// empty array given to a one-byte converter.
        /// </summary>
        public object Unmarshal(CommandWord command, byte[] data)
        {
            try
            {
                return commands[command].unmarshaler(data);
            }
            catch (Exception e)
            {
                // Bodies of other commands are written with ByteArray.ToBEString; secret ones are
                // written as ***.
                string message = string.Format("Failed to unmarshal for command 0x{0:X2} of data {1}", GetCommandByte(command), isSecret(command) ? "***" : ByteArray.ToBEString(data));
                logger.Error(message);
                throw new LGA80DException(message, e);
            }
        }

        /// <summary>
        /// True for commands handled per output page, such as VOUT_COMMAND and READ_IOUT. False for
        /// commands such as PAGE, OPERATION and the input limits, which apply to both pages.
        /// </summary>
        public bool IsPageScoped(CommandWord command)
        {
            return commands[command].isPageScoped;
        }

        /// <summary>
        /// Compares through GetCommandByte, so it needs no table entry for the word.
        /// </summary>
        public bool isCommandWord(byte command, CommandWord word)
        {
            return command == GetCommandByte(word);
        }

        /// <summary>
        /// The cast accepts any byte, including one with no CommandWord member or no table entry.
        /// Such a word fails only later, when a lookup such as GetLength runs.
        /// </summary>
        public CommandWord GetCommandWord(byte command)
        {
            return (CommandWord)command;
        }

        /// <summary>
        /// The page text fills the {0} placeholder: "Output Voltage {0}" gives "Output Voltage A"
        /// for PAGE_0, "Output Voltage B" for PAGE_1, and "Output Voltage " with a trailing space
        /// for BOTH. Descriptions without {0}, such as "Input Voltage", ignore the page.
        /// </summary>
        public string GetDescription(CommandWord command, Page page)
        {
            return String.Format(commands[command].description, pageToDescription(page));
        }

        /// <summary>
        /// PAGE_1 and any value not listed map to B. BOTH maps to an empty string, so the
        /// description carries no page letter.
        /// </summary>
        private String pageToDescription(Page page)
        {
            switch (page)
            {
                case Page.PAGE_0:
                    return "A";
                case Page.BOTH:
                    return "";
                case Page.PAGE_1:
                default:
                    return "B";
            }
        }

        /// <summary>
        /// Lists the commands whose payloads are kept out of failure messages in Marshal and
        /// Unmarshal.
        /// </summary>
        private static bool isSecret(CommandWord command)
        {
            return command == CommandWord.PRIVATE_PASSWORD
                || command == CommandWord.PUBLIC_PASSWORD
                || command == CommandWord.UNPROTECT;
        }

        /// <summary>
        /// List of available commands mapped to their associated command byte code and their description.
        /// </summary>
        private readonly Dictionary<CommandWord, CommandDetails> commands = new Dictionary<CommandWord, CommandDetails>()
            {
                { CommandWord.PAGE, new CommandDetails(1, false, "Select Page {0}", page => PageMarshaler.marshal((Page)page), data => PageMarshaler.unmarshal(data)) },
                { CommandWord.OPERATION, new CommandDetails(1, false, "On/ Off Operation", operation => OperationMarshaler.marshal((ConverterOperation)operation), data => OperationMarshaler.unmarshal(data)) },
                { CommandWord.ON_OFF_CONFIG, new CommandDetails(1, true, "On/ Off configuration", config => OnOffConfigMarshaler.marshal((OnOffConfig)config), data => OnOffConfigMarshaler.unmarshal(data)) },
                { CommandWord.CLEAR_FAULTS, new CommandDetails(0, false, "Clear faults", NOTHING_MARSHALER, NOTHING_UNMARSHALER) },
                { CommandWord.STORE_DEFAULT_ALL, new CommandDetails(0, false, "Store default settings", NOTHING_MARSHALER, NOTHING_UNMARSHALER) },
                { CommandWord.RESTORE_DEFAULT_ALL, new CommandDetails(0, false, "Restore default settings", NOTHING_MARSHALER, NOTHING_UNMARSHALER) },
                { CommandWord.STORE_USER_ALL, new CommandDetails(0, false, "Store user settings", NOTHING_MARSHALER, NOTHING_UNMARSHALER) },
                { CommandWord.RESTORE_USER_ALL, new CommandDetails(0, false, "Restore user settings", NOTHING_MARSHALER, NOTHING_UNMARSHALER) },
                { CommandWord.VOUT_COMMAND, new CommandDetails(2, true, "Output Voltage {0}", L16U_MARSHALER, L16U_UNMARSHALER) },
                { CommandWord.VOUT_MAX, new CommandDetails(2, true, "Vout Max {0}", L16U_MARSHALER, L16U_UNMARSHALER) },
                { CommandWord.VOUT_MARGIN_HIGH, new CommandDetails(2, true, "Vout Margin High {0}", L16U_MARSHALER, L16U_UNMARSHALER) },
                { CommandWord.VOUT_MARGIN_LOW, new CommandDetails(2, true, "Vout Margin Low {0}", L16U_MARSHALER, L16U_UNMARSHALER) },
                { CommandWord.VOUT_DROOP, new CommandDetails(2, true, "Vout Droop {0}", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.FREQUENCY_SWITCH, new CommandDetails(2, true, "Frequency switch {0}", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.VOUT_OV_FAULT_LIMIT, new CommandDetails(2, true, "O/P OVP{0} Fault Limit", L16U_MARSHALER, L16U_UNMARSHALER) },
                { CommandWord.VOUT_UV_FAULT_LIMIT, new CommandDetails(2, true, "O/P UVP{0} Fault Limit", L16U_MARSHALER, L16U_UNMARSHALER) },
                { CommandWord.IOUT_OC_FAULT_LIMIT, new CommandDetails(2, true, "O/C Peak OCP{0} Fault Limit", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.IOUT_AVG_OC_FAULT_LIMIT, new CommandDetails(2, true, "O/C OCP{0} Fault Limit", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.OT_FAULT_LIMIT, new CommandDetails(2, true, "OTP Fault Limit", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.OT_WARN_LIMIT, new CommandDetails(2, true, "OTP Warning Limit", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.VIN_OV_FAULT_LIMIT, new CommandDetails(2, false, "I/P OVLO Fault Limit", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.VIN_OV_WARN_LIMIT, new CommandDetails(2, false, "I/P OVLO Warning Limit", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.VIN_UV_WARN_LIMIT, new CommandDetails(2, false, "I/P UVLO Warning Limit", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.VIN_UV_FAULT_LIMIT, new CommandDetails(2, false, "I/P UVLO Fault Limit", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.POWER_GOOD_ON, new CommandDetails(2, true, "Power Good On{0} Fault Limit", L16U_MARSHALER, L16U_UNMARSHALER) },
                // Warning Status commands 
                { CommandWord.STATUS_VOUT, new CommandDetails(1, true, "Fault Status of Output Voltage {0}", overAndUnder => FAULT_ONLY_MARSHALER.marshal((Tuple<FaultLevel, FaultLevel>)overAndUnder), data => FAULT_ONLY_MARSHALER.unmarshal(data)) },
                { CommandWord.STATUS_IOUT, new CommandDetails(1, true, "Fault Status of Output Current {0}", overAndUnder => FAULT_ONLY_MARSHALER.marshal((Tuple<FaultLevel, FaultLevel>)overAndUnder), data => FAULT_ONLY_MARSHALER.unmarshal(data)) },
                { CommandWord.STATUS_INPUT, new CommandDetails(1, false, "Fault Status of Input", overAndUnder => FAULT_AND_WARNING_MARSHALER.marshal((Tuple<FaultLevel, FaultLevel>)overAndUnder), data => FAULT_AND_WARNING_MARSHALER.unmarshal(data)) },
                { CommandWord.STATUS_TEMPERATURE, new CommandDetails(1, false, "Fault Status of Internal Temperature", overAndUnder => FAULT_AND_WARNING_MARSHALER.marshal((Tuple<FaultLevel, FaultLevel>)overAndUnder), data => FAULT_AND_WARNING_MARSHALER.unmarshal(data)) },

                // Telemetry Commands
                { CommandWord.READ_VIN, new CommandDetails(2, false, "Input Voltage", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.READ_IIN, new CommandDetails(2, false, "Input Current", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.READ_VOUT, new CommandDetails(2, true, "Output Voltage {0}", L16U_MARSHALER, L16U_UNMARSHALER) },
                { CommandWord.READ_IOUT, new CommandDetails(2, true, "Output Current {0}", L11_MARSHALER, L11_UNMARSHALER) },
                { CommandWord.READ_TEMPERATURE_1, new CommandDetails(2, false, "Internal Temperature", L11_MARSHALER, L11_UNMARSHALER) },

                // Manufacturer Commands
                { CommandWord.MFR_ID, new CommandDetails(32, false, "Part Number", stringMarshaler, stringUnmarshaler) },
                { CommandWord.MFR_MODEL, new CommandDetails(32, false, "MFR_MODEL", stringMarshaler, stringUnmarshaler) },
                { CommandWord.MFR_REVISION, new CommandDetails(32, false, "Software Rev", stringMarshaler, stringUnmarshaler) },
                { CommandWord.MFR_SERIAL, new CommandDetails(32, false, "Serial Number", stringMarshaler, stringUnmarshaler) },

                // Product Specific Commands
                { CommandWord.DDC_CONFIG, new CommandDetails(2, true, "DDC Configuration {0}", config => DDCConfigMarshaler.marshal((DDCConfig)config), data => DDCConfigMarshaler.unmarshal(data)) },
                { CommandWord.MULTI_PHASE_RAMP_GAIN, new CommandDetails(1, false, "Multi Phase Ramp Gain {0}", BYTE_MARSHALER, BYTE_UNMARSHALER) },
                { CommandWord.DDC_GROUP, new CommandDetails(5, true, "DDC Group {0}", config => DDCGroupMarshaler.marshal((DDCGroup)config), data => DDCGroupMarshaler.unmarshal(data)) },
                { CommandWord.DEVICE_ID, new CommandDetails(17, false, "Device ID", stringMarshaler, stringUnmarshaler) },
                { CommandWord.USER_GLOBAL_CONFIG, new CommandDetails(2, true, "User Global Configuration {0}", config => UserGlobalConfigMarshaler.marshal((UserGlobalConfig)config), data => UserGlobalConfigMarshaler.unmarshal(data)) },
                { CommandWord.RESTORE_FACTORY, new CommandDetails(0, false, "Restore Factory Settings", NOTHING_MARSHALER, NOTHING_UNMARSHALER) },
                { CommandWord.SECURITY_LEVEL, new CommandDetails(1, false, "Security Level", BYTE_MARSHALER, BYTE_UNMARSHALER) },
                { CommandWord.PRIVATE_PASSWORD, new CommandDetails(9, false, "Private Password", PasswordMarshaler.marshaler(9), PasswordMarshaler.unmarshaler(9)) },
                { CommandWord.PUBLIC_PASSWORD, new CommandDetails(4, false, "Public Password", PasswordMarshaler.marshaler(4), PasswordMarshaler.unmarshaler(4)) },
                { CommandWord.UNPROTECT, new CommandDetails(32, false, "Unprotect", RAW_MARSHALER, RAW_UNMARSHALER) }
            };

        /// <summary>
        /// A single static log4net logger shared by all instances, used only by the failure paths
        /// of Marshal and Unmarshal.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(CommandSetImpl));

        /// <summary>
        /// Marshaler class for fault and warning statuses.
        /// </summary>
        private static FaultStatusMarshaler FAULT_AND_WARNING_MARSHALER = new FaultStatusMarshaler(true);

        /// <summary>
        /// Marshaler class for fault but no warning statuses.
        /// </summary>
        private static FaultStatusMarshaler FAULT_ONLY_MARSHALER = new FaultStatusMarshaler(false);

        /// <summary>
        /// Static fields are initialized when the type is first used, before any instance builds
        /// the commands table, so the table can use these delegates although they appear after it.
        /// The empty body matches the zero length of the action-only commands, and the unmarshaler
        /// ignores its input and returns Nothing.instance().
        /// </summary>
        private static Func<object, byte[]> NOTHING_MARSHALER = obj => new byte[] { };
        private static Func<byte[], object> NOTHING_UNMARSHALER = array => Nothing.instance();

        /// <summary>
        /// Passes the byte array through in both directions as the same reference. UNPROTECT's
        /// 32-byte body is therefore neither copied nor length-checked here.
        /// </summary>
        private static Func<object, byte[]> RAW_MARSHALER = array => (byte[])array;
        private static Func<byte[], object> RAW_UNMARSHALER = array => array;

        /// <summary>
        /// The unboxing cast needs a boxed byte: a boxed int such as 5 throws InvalidCastException,
        /// which Marshal then wraps.
        /// </summary>
        private static Func<object, byte[]> BYTE_MARSHALER = obj => new byte[] { (byte)obj };
        /// <summary>
        /// Reads only the first byte, so extra bytes are ignored and an empty array throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static Func<byte[], object> BYTE_UNMARSHALER = array => array[0];

        private static Func<object, byte[]> UNIMPLEMENTED_MARSHALER = obj => { throw new UnimplementedException(); };
        private static Func<byte[], object> UNIMPLEMENTED_UNMARSHALER = array => { throw new UnimplementedException(); };

        /// <summary>
        /// Serves output voltages, their margins and limits, and POWER_GOOD_ON. The value must be a
        /// boxed double, since a boxed int or float fails the unboxing cast. A new L16uMarshaler is
        /// created on every call.
        /// </summary>
        private static Func<object, byte[]> L16U_MARSHALER = obj =>
        {
            double time = (double)obj;
            return new L16uMarshaler().marshal(time);
        };

        private static Func<byte[], object> L16U_UNMARSHALER = data => new L16uMarshaler().unmarshal(data);

        /// <summary>
        /// Follows the same pattern with L11Marshaler. It serves currents, input limits,
        /// temperature, droop and switching frequency.
        /// </summary>
        private static Func<object, byte[]> L11_MARSHALER = obj =>
        {
            double time = (double)obj;
            return new L11Marshaler().marshal(time);
        };

        private static Func<byte[], object> L11_UNMARSHALER = data => new L11Marshaler().unmarshal(data);

        /// <summary>
        /// Serves the 32-byte MFR entries and the 17-byte DEVICE_ID. The table's length is not
        /// passed to StringMarshaler.
        /// </summary>
        private static Func<object, byte[]> stringMarshaler = s => StringMarshaler.marshal((string)s);
        private static Func<byte[], object> stringUnmarshaler = data => StringMarshaler.unmarshal(data);
    }
}
