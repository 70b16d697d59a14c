/*
 * Converts strings to and from a length-prefixed ASCII byte form whose first byte holds the
 * character count, so "AB" becomes three bytes with the first set to 2.
 */
using System;
using System.Text;

namespace Melmetix.Core
{
    public class StringMarshaler
    {
        public static byte[] marshal(string s)
        {
            byte[] rawBytes = Encoding.ASCII.GetBytes(s);
            byte[] sizedBytes = new byte[rawBytes.Length + 1];
            Array.Copy(rawBytes, 0, sizedBytes, 1, s.Length);
            sizedBytes[0] = (byte)s.Length;
            return sizedBytes;
        }

        public static string unmarshal(byte[] data)
        {
            // Limits the length byte to the bytes actually present: a prefix of 9 in a 5-byte
            // array reads only 4 characters.
            int sizedDataLength = (data[0] >= data.Length) ? data.Length - 1 : data[0];
            byte[] sizedData = new byte[sizedDataLength + 1];
            Array.Copy(data, 1, sizedData, 0, sizedDataLength);
            sizedData[sizedDataLength] = 0; //set null terminator
            return Encoding.ASCII.GetString(sizedData).Trim(new char[] { '\0' });
        }
    }
}
