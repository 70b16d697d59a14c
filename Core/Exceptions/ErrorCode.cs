/*
 * Bus transfer error codes: NACKs at 0x01-0x02, buffer, collision and timeout errors at 0x11-0x19,
 * overflow at 0x81, and missing USB hardware at 0xFF.
 */
namespace Melmetix.Core.Exceptions
{
    public enum ErrorCode
    {
        NoError = 0x00,
        AddressNack = 0x01,
        DataNack = 0x02,
        BufferLimit = 0x11,
        BusCollision = 0x12,
        WriteCollision = 0x13,
        IdleTimeout = 0x14,
        StartTimeout = 0x15,
        RestartTimeout = 0x16,
        StopTimeout = 0x17,
        ReadTimeout = 0x18,
        AckTimeout = 0x19,
        BufferOverflow = 0x81,
        USBHardwareNotDetected = 0xFF,
    }
}
