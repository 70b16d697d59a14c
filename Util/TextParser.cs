/*
 * Parses text into bytes, ints, doubles, booleans, hex byte arrays and dates, either as yes/no
 * checks against inclusive ranges or as Option values that are empty when the text does not parse.
 * The byte, int and double Option parsers go through OptionFactory.fromString so that null and
 * empty text become None before parsing, and the hex and date parsers turn any exception into
 * None.
 */
using System;
using System.Globalization;

namespace Melmetix.Util
{
    public class TextParser
    {
        public static bool byteIsValid(string s, int min, int max)
        {
            // Both bounds are inclusive; text that fails to parse or lies outside the byte range
            // returns false before the bounds are checked.
            return (byte.TryParse(s, out byte value) && (value >= min && value <= max));
        }

        public static Option<byte> toOptionByte(string s)
        {
            Option<string> text = OptionFactory.fromString(s);
            return text.flatMap(x => byte.TryParse(x, out byte value) ? Op.Some(value) : Op.None<byte>());
        }

        public static Option<byte> toOptionHexByte(string s) {
            try {
                // Base 16 parsing; text that is not a valid hex byte, such as "1FF", throws and
                // becomes None.
                return Op.Some(Convert.ToByte(s, 16));
            }
            catch(Exception) {
                return Op.None<byte>();
            }
        }

        public static Option<byte[]> toHexByteArray(string s, int maxLength, int minLength = 1) {
            try {
                // Any failure from the helper, including a null string, bad hex digits or a length
                // outside the limits, is turned into None.
                return tryToHexByteArray(s, maxLength, minLength);
            }
            catch (Exception) {
                return Op.None<byte[]>();
            }
        }

        private static Option<byte[]> tryToHexByteArray(string s, int maxLength, int minLength = 1) {
            // Odd-length text gets a leading zero: "ABC" becomes "0ABC" and yields {0x0A, 0xBC},
            // two bytes.
            string hex = s.Length % 2 == 0 ? s : "0" + s;
            int length = hex.Length / 2;

            // Limits count bytes after padding; with the default minLength of 1, an empty string
            // is rejected.
            verifyArrayLength(length, maxLength, minLength);

            byte[] byteArray = new byte[length];
            for (int i = 0; i < length; i++) {
                byteArray[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return Op.Some(byteArray);
        }

        private static void verifyArrayLength(int length, int maxLength, int minLength) {
            if (length > maxLength) {
                throw new ArgumentException("Length is too big");
            }
            if (length < minLength) {
                throw new ArgumentException("Length is too small");
            }
        }

        public static bool intIsValid(string s, int min, int max)
        {
            return (int.TryParse(s, out int value) && (value >= min && value <= max));
        }

        public static Option<int> toOptionInt(string s)
        {
            Option<string> text = OptionFactory.fromString(s);
            return text.flatMap(x => int.TryParse(x, out int value) ? Op.Some(value) : Op.None<int>());
        }

        public static bool doubleIsValid(string s, double min, double max)
        {
            return (double.TryParse(s, out double value) && (value >= min && value <= max));
        }

        public static Option<double> toOptionDouble(string s)
        {
            Option<string> text = OptionFactory.fromString(s);
            return text.flatMap(x => double.TryParse(x, out double value) ? Op.Some(value) : Op.None<double>());
        }

        public static Option<bool> toOptionBool(string s)
        {
            if (s == null)
            {
                return Option<bool>.None();
            }
            // Case-insensitive match on true or false; any other text, including empty, is None.
            if(s.ToLower().Equals("true"))
            {
                return Option<bool>.Some(true);
            }
            else if (s.ToLower().Equals("false"))
            {
                return Option<bool>.Some(false);
            }

            return Option<bool>.None();
        }

        public static Option<DateTime> toOptionDateTime(string s, string format) {
            try {
                // The text must match the format exactly and is read with the invariant culture.
                var dateTime = DateTime.ParseExact(s, format, CultureInfo.InvariantCulture);
                return Option<DateTime>.Some(dateTime);
            }
            catch (Exception) {
                return Option<DateTime>.None();
            }
        }

        public static bool isValidDateTime(string s, string format) {
            var option = toOptionDateTime(s, format);
            return !option.isEmpty();
        }
    }
}
