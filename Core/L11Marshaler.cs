/*
 * Converts between doubles and a two-byte linear format whose top 5 bits are a signed exponent and
 * whose low 11 bits are a signed mantissa, where value = mantissa × 2^exponent.
 */
using System;
using System.Text;

namespace Melmetix.Core
{
    public class L11Marshaler : DoubleValueMarshaler
    {
        public double unmarshal(byte[] data)
        {
            return L11_to_float(BitConverter.ToInt16(data, 0));
        }

        private double L11_to_float(Int16 input_val)
        {
            sbyte exp = (sbyte)(input_val >> 11);
            Int16 val = (Int16)(input_val & 0x7FF);

            if (exp > 15)
                exp = (sbyte)(exp | 0xE0);

            // A mantissa with bit 10 set is negative, so the upper bits are filled to sign-extend
            // it; 0x7FF becomes -1.
            if (val > 1023)
                val = (Int16)(val | 0xF800);

            return val * Math.Pow(2, exp);
        }

        public byte[] marshal(double value)
        {
            return BitConverter.GetBytes(float_to_L11(value));
        }

        private UInt16 float_to_L11(double input_val)
        {
            int defaultExp = -16;
            int val = (int)(input_val / Math.Pow(2, defaultExp));
            // Raises the exponent from -16 until the truncated mantissa fits in -1024..1023. For
            // 12.5 this stops at exponent -6 with mantissa 800.
            while ((val < -1024 || val > 1023) && defaultExp < 15)
            {
                defaultExp++;
                val = (int)(input_val / Math.Pow(2, defaultExp));
            }

            UInt16 expBits = (UInt16)(defaultExp << 11);
            UInt16 valBits = (UInt16)(val & 0x7FF);

            return (UInt16)(expBits | valBits);
        }
    }
}
