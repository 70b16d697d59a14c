/*
 * Turns objects and arrays into display text, showing null as "null" and byte arrays as hex
 * through ToBEString.
 */
using System;
using System.Text;

namespace Melmetix.Util
{
    public class ObjectFormatter
    {
        public static string Format(Object obj)
        {
            if (obj == null)
            {
                return "null";
            }
            else if (obj is Byte[]) 
            {
                Byte[] value = (Byte[])obj;
                return value.ToBEString();
            }
            return obj.ToString();
        }

        public static string FormatArray<T>(T[] array, string delimiter = ", ", string start = "", string end = "")
        {
            // The default formatter maps null elements to "null" instead of calling ToString on
            // them.
            Func<T, string> formatter = x => x == null ? "null" : x.ToString();
            return FormatArray<T>(array, formatter, delimiter, start, end);
        }

        public static string FormatArray<T>(T[] array,
                                            Func<T, string> formatter,
                                            string delimiter = ", ",
                                            string start = "",
                                            string end = "")
        {
            // A null array yields just "null", without the start and end markers.
            if (array == null) { return "null"; }
            StringBuilder builder = new StringBuilder(start);
            int length = array.GetLength(0);
            // Every element but the last gets the delimiter appended, so there is no trailing
            // delimiter: {1, 2, 3} with defaults gives "1, 2, 3", and an empty array gives only
            // start followed by end.
            for (int i = 0; i < length - 1; i++) {
                builder.Append(formatter(array[i]) + delimiter);
            }
            if (length > 0) {
                builder.Append(formatter(array[length - 1]));
            }
            builder.Append(end);
            return builder.ToString();
        }
    }
}
