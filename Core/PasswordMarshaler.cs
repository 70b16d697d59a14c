/*
 * Builds marshal and unmarshal functions for a fixed-length ASCII password field whose first byte
 * holds the field length.
 */
using System;
using System.Linq;
using System.Text;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class PasswordMarshaler
    {
        public static Func<object, byte[]> marshaler(int length)
        {
            return (obj) =>
            {
                string password = (string)obj;
                // length + 1 : reserve 1 byte for the length
                byte[] bytes = Enumerable.Repeat((byte)0x00, length).ToArray();
                // Longer passwords are cut to length and shorter ones padded with zero bytes; with
                // length 4, "ab" gives a, b, 0, 0 plus the count byte 4.
                int effectiveLength = password.Length > length ? length : password.Length;
                byte[] subBytes = Encoding.ASCII.GetBytes(password);
                Array.Copy(subBytes, 0, bytes, 0, effectiveLength);
                return Melmetix.Util.ByteArray.Inserted(bytes, (byte)length);
            };
        }
        
        public static Func<byte[], object> unmarshaler(int length)
        {
            return (data) => 
            {
                byte[] bytes = Enumerable.Repeat((byte)0x00, length).ToArray();
                // Starts at offset 1 to skip the count byte, so data must hold at least length + 1
                // bytes. Padding zeros are then trimmed from the text.
                Array.Copy(data, 1, bytes, 0, length);
                String passwd = Encoding.ASCII.GetString(bytes);
                return passwd.Trim('\0');
            };
        }
    }
}
