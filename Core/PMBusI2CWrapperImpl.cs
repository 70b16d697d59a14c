/*
 * Binds the native adapter library's exported version, frequency and I2C functions and wraps them
 * in a PMBusI2CWrapper. Version and frequency queries go through SimpleFunc, which treats a zero
 * result as failure. Writes and reads go through performReadWrite, which treats any return code
 * other than NoError as failure. In both paths every failure, including exceptions from the native
 * call, reaches the caller as PMBusI2CDllSystemException. Slave addresses come in as 7-bit values
 * and are shifted left one bit before each native call.
 */
using System;
using System.Runtime.InteropServices;
using Melmetix.Core.Exceptions;
using Melmetix.Util;
using log4net;

namespace Melmetix.Core
{
    /// <summary>
    /// A static facade whose public methods forward one-to-one to the private extern entry points
    /// named in each DllImport.
    /// </summary>
    public static class PMBusI2CDll
    {
        private const string DllPath = "73-769-001_ail_HID_std.dll";

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUReset")]
        private static extern byte HID_MPUReset();

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUSBGetDLLVersion")]
        private static extern UInt64 HID_GetDLLVersion();

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUSBGetDeviceVersion")]
        private static extern UInt16 HID_USBGetDeviceVersion();

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUGetI2CFrequency")]
        private static extern UInt16 HID_GetI2CFrequency();

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUSetI2CFrequency")]
        private static extern UInt16 HID_SetI2CFrequency(UInt32 frequency);

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUI2CWrite")]
        private static extern byte HID_I2CWrite(byte address, UInt16 byte_count, byte[] bytes, UInt16 send_stop);

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUI2CRead")]
        private static extern byte HID_I2CRead(byte address, UInt16 byte_count, byte[] bytes, UInt16 send_stop);

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUI2CWriteArray")]
        private static extern byte HID_I2CWriteArray(byte address, byte sub_address, UInt16 byte_count, byte[] bytes);

        [DllImport(DllPath, CharSet = CharSet.Auto, EntryPoint = "MPUI2CReadArray")]
        private static extern byte HID_I2CReadArray(byte address, byte sub_address, UInt16 byte_count, byte[] bytes);

        public static UInt64 MPUSBGetDLLVersion()
        {
            return HID_GetDLLVersion();
        }

        public static UInt16 MPUSBGetDeviceVersion()
        {
            return HID_USBGetDeviceVersion();
        }

        public static UInt16 MPUGetI2CFrequency()
        {
            return HID_GetI2CFrequency();
        }

        public static UInt16 MPUSetI2CFrequency(UInt32 frequency)
        {
            return HID_SetI2CFrequency(frequency);
        }

        public static byte MPUI2CWrite(byte address, UInt16 byte_count, byte[] bytes, UInt16 send_stop)
        {
            return HID_I2CWrite(address, byte_count, bytes, send_stop);
        }

        public static byte MPUI2CRead(byte address, UInt16 byte_count, byte[] bytes, UInt16 send_stop)
        {
            return HID_I2CRead(address, byte_count, bytes, send_stop);
        }

        public static byte MPUI2CWriteArray(byte address, byte sub_address, UInt16 byte_count, byte[] bytes)
        {
            return HID_I2CWriteArray(address, sub_address, byte_count, bytes);
        }

        public static byte MPUI2CReadArray(byte address, byte sub_address, UInt16 byte_count, byte[] bytes)
        {
            return HID_I2CReadArray(address, sub_address, byte_count, bytes);
        }

    }

    public class PMBusI2CWrapperImpl : PMBusI2CWrapper
    {
        /// <summary>
        /// Passed as send_stop on every single-write call.
        /// </summary>
        private const UInt16 SEND_STOP = 0x0001;

        private static readonly ILog logger =
            LogManager.GetLogger(typeof(PMBusI2CWrapperImpl));

        /// <summary>
        /// Reading the library version serves as the connectivity check; a failure is logged and
        /// rethrown unchanged.
        /// </summary>
        public void Open()
        {
            try
            {
                GetDllVersion();
                logger.Info("PMBus adapter initialized successfully.");
            }
            catch (Exception e)
            {
                logger.ErrorFormat("Failed to initialize PMBus adapter. Reason: {0}.", e.ToString());
                throw;
            }
        }

        public UInt64 GetDllVersion()
        {
            return SimpleFunc("Failed to get DLL version", () =>
                PMBusI2CDll.MPUSBGetDLLVersion()
            );
        }

        /// <summary>
        /// A result equal to default(T), which is zero for the numeric types used here, counts as
        /// failure. That exception is thrown inside the try, so it is caught and rewrapped: callers
        /// always get a PMBusI2CDllSystemException whose inner exception is either the zero-result
        /// PMBusI2CDLLException or the native-call error.
        /// </summary>
        public T SimpleFunc<T>(string message, Func<T> f)
        {
            try
            {
                T result = f.Invoke();
                if (!result.Equals(default(T)))
                    return result;
                throw new PMBusI2CDLLException(message);
            }
            catch (Exception ex)
            {
                throw new PMBusI2CDllSystemException(message, ex);
            }
        }

        public UInt16 GetAdapterDeviceVersion()
        {
            return SimpleFunc("Failed to get adapter device version", () =>
                PMBusI2CDll.MPUSBGetDeviceVersion()
            );
        }

        /// <summary>
        /// The frequency is widened to UInt32 for the native call, and a zero return from that call
        /// is reported as a failure.
        /// </summary>
        public UInt16 SetI2CFrequency(UInt16 frequency)
        {
            return SimpleFunc("Failed to set I2C frequency", () =>
                PMBusI2CDll.MPUSetI2CFrequency(frequency)
            );
        }

        public UInt16 GetI2CFrequency()
        {
            return SimpleFunc("Failed to get I2C frequency", () =>
                PMBusI2CDll.MPUGetI2CFrequency()
            );
        }

        public void Write(byte slaveAddress, byte command)
        {
            Write(slaveAddress, command, new byte[] { });
        }

        public void Write(byte slaveAddress, byte command, byte[] data)
        {
            // The command byte and the payload travel together in one plain I2C write, and the
            // length sent is the combined array's length, cast to UInt16.
            byte[] dataWithCommand = ByteArray.Inserted(data, command);
            UInt16 dataWithCommandLength = (UInt16)dataWithCommand.Length;
            string message = String.Format(
                "Failed to write array: Address:{0:X2}, command: {1:X2}, dataWithCommand: {2}",
                slaveAddress, command, ObjectFormatter.Format(dataWithCommand));
            performReadWrite(message, () =>
                PMBusI2CDll.MPUI2CWrite(
                    leftShift(slaveAddress), dataWithCommandLength, dataWithCommand, SEND_STOP)
            );
        }

        private byte leftShift(byte address)
        {
            // Converts a 7-bit address to the 8-bit address byte passed to the library; for
            // example, 0x20 becomes 0x40, and the top bit is lost in the byte cast.
            return (byte)(address << 1);
        }

        private void performReadWrite(string message, Func<int> f)
        {
            try
            {
                // The native byte return is widened to int and read as an ErrorCode. Anything
                // other than NoError raises PMBusI2CDllReadWriteException, which the catch below
                // rewraps, so callers only ever get PMBusI2CDllSystemException.
                int returnCode = f.Invoke();
                ErrorCode errorCode = (ErrorCode)returnCode;
                if (errorCode != ErrorCode.NoError)
                    throw new PMBusI2CDllReadWriteException(message, errorCode);
            }
            catch (Exception ex)
            {
                throw new PMBusI2CDllSystemException(message, ex);
            }
        }

        public byte[] Read(byte slaveAddress, byte command, ushort length)
        {
            // The buffer is allocated at the requested length and filled in place by the native
            // read, with the command byte used as the sub-address. On failure the exception
            // propagates and no data is returned.
            byte[] data = new byte[length];
            performReadWrite("Failed to read array: ", () =>
                PMBusI2CDll.MPUI2CReadArray(
                    leftShift(slaveAddress), command, length, data)
            );
            return data;
        }
    }
}
