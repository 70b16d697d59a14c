/*
 * Maps a converter operation to one byte; unmarshal keeps only the top four bits, so 0x84 reads
 * back as 0x80.
 */
namespace Melmetix.Core
{
    public class OperationMarshaler
    {
        public static byte[] marshal(ConverterOperation operation)
        {
            return new byte[] { (byte)operation };
        }

        public static ConverterOperation unmarshal(byte[] data)
        {
            const byte mask = 0xF0;
            int number = data[0] & mask;
            return (ConverterOperation)number;
        }
    }
}
