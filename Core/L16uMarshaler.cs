/*
 * Converts between doubles and an unsigned 16-bit raw value scaled by the fixed exponent -13, so a
 * raw value of 8192 means 1.0.
 */
using System;
using System.Text;

namespace Melmetix.Core
{
    public class L16uMarshaler : DoubleValueMarshaler
    {
        /*
         * Exponent is -13 and unchanged
        */
        private sbyte EXPONENT = -13;

        public double unmarshal(byte[] data)
        {
            return L16_to_float(EXPONENT, BitConverter.ToUInt16(data, 0));
        }

        private double L16_to_float(sbyte exponent, UInt16 input_val)
        {
            int val = input_val;

            return val * Math.Pow(2, exponent);
        }

        public byte[] marshal(double value)
        {
            return BitConverter.GetBytes(float_to_L16(value));
        }

        private UInt16 float_to_L16(double input_val)
        {
            double exp = Math.Pow(2, EXPONENT);
            // Divides by 2^-13 and truncates toward zero, so 3.3 becomes 27033. The raw range
            // 0..65535 covers 0 to just under 8.
            return (UInt16)(input_val / exp);
        }
    }
}
