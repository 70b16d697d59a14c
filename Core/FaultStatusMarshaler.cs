using System;
using Melmetix.Core.Entity;

namespace Melmetix.Core
{
    /// <summary>
    /// Unmarshal and marshal fault status in a device
    /// </summary>
    public class FaultStatusMarshaler
    {
        /// <summary>
        /// One status byte holds both halves. Bit 7 is over-fault and bit 6 is over-warning. In the
        /// under half the order is reversed: bit 4 is fault and bit 5 is warning. Bits 0-3 are
        /// never written or read.
        /// </summary>
        private const byte OVER_FAULT_AND_WARNING = 0xc0; //0b11000000
        private const byte OVER_FAULT = 0x80; //0b10000000;
        private const byte OVER_WARNING = 0x40; //0b01000000;
        private const byte OVER_NORMAL = 0x00; //0b00000000;
        private const byte UNDER_FAULT_AND_WARNING = 0x30; //0b00110000;
        private const byte UNDER_FAULT = 0x10; //0b00010000
        private const byte UNDER_WARNING = 0x20; //0b00100000
        private const byte UNDER_NORMAL = 0x00; //0b00000000
        private const byte MASK_OVER_FAULT = 0x80;  //0b10000000;
        private const byte MASK_OVER_WARNING = 0x40;  //0b01000000;
        private const byte MASK_UNDER_FAULT = 0x10;  //0b00010000;
        private const byte MASK_UNDER_WARNING = 0x20;  //0b00100000;

        /// <summary>
        /// Whether a fault also sets the warning bit
        /// </summary>
        private bool hasWarning;

        /// <summary>
        /// Creates a new instance of FaultStatusMarshaler
        /// </summary>
        /// <param name="hasWarning">whether to produce a warning or not</param>
        public FaultStatusMarshaler(bool hasWarning)
        {
            this.hasWarning = hasWarning;
        }

        /// <summary>
        /// Convert overAndUnder i.e over-fault-level and under-fault-level in a device
        /// into a byte array.
        /// </summary>
        /// <param name="overAndUnder">data to convert from</param>
        /// <returns>a byte array holding the converted data</returns>
        public byte[] marshal(Tuple<FaultLevel, FaultLevel> overAndUnder)
        {
            byte overByte = overPart(overAndUnder.Item1);
            byte underByte = underPart(overAndUnder.Item2);
            // Both NORMAL values are zero, so OR-ing the halves cannot disturb each other.
            // Example: over FAULT with hasWarning, plus under WARNING, gives 0xC0 | 0x20 = 0xE0.
            byte bVin = (byte)(overByte | underByte);
            return new byte[] { bVin };
        }

        private byte overPart(FaultLevel level)
        {
            switch (level)
            {
                case FaultLevel.FAULT: return hasWarning ? OVER_FAULT_AND_WARNING : OVER_FAULT;
                case FaultLevel.WARNING: return OVER_WARNING;
                default: return OVER_NORMAL;
            }
        }

        private byte underPart(FaultLevel level)
        {
            switch (level)
            {
                case FaultLevel.FAULT: return hasWarning ? UNDER_FAULT_AND_WARNING : UNDER_FAULT;
                case FaultLevel.WARNING: return UNDER_WARNING;
                default: return UNDER_NORMAL;
            }
        }

        /// <summary>
        /// Convert a byte array into over-fault-level and under-fault-level in a device.
        /// </summary>
        /// <param name="data">raw status data of a device</param>
        /// <returns>over-fault-level and under-fault-level</returns>
        public Tuple<FaultLevel, FaultLevel> unmarshal(byte[] data)
        {
            // Only the first byte is read, so extra bytes are ignored and an empty array throws
            // IndexOutOfRangeException.
            byte raw = data[0];
            FaultLevel over = unmarshalOverPart(raw);
            FaultLevel under = unmarshalUnderPart(raw);
            return new Tuple<FaultLevel, FaultLevel>(over, under);
        }

        private static FaultLevel unmarshalOverPart(byte b)
        {
            return unmarshal(b, MASK_OVER_FAULT, MASK_OVER_WARNING);
        }

        private static FaultLevel unmarshal(byte b, byte maskFault, byte maskWarning)
        {
            bool fault = (b & maskFault) != 0;
            bool warning = (b & maskWarning) != 0;

            // Fault is checked before warning, so 0xC0 and 0x80 both decode to FAULT. Decoding
            // therefore gives back the original levels whether or not hasWarning was set when the
            // byte was built.
            if (fault)
            {
                return FaultLevel.FAULT;
            }
            else if (warning)
            {
                return FaultLevel.WARNING;
            }
            else
            {
                return FaultLevel.NORMAL;
            }
        }

        private static FaultLevel unmarshalUnderPart(byte b)
        {
            return unmarshal(b, MASK_UNDER_FAULT, MASK_UNDER_WARNING);
        }
    }
}
