/*
 * Extension helpers on byte arrays for hex text, copying, single-byte edits, prefixing and
 * element-wise comparison. Each method that returns an array builds a copy, so the caller's array
 * is not changed.
 */
using System;
using System.Linq;

namespace Melmetix.Util
{
    public static class ByteArray
    {
        /// <summary>
        /// BigEndian
        /// </summary>
        public static string ToBEString(this byte[] array)
        {
            // Gives hyphen-separated hex pairs in array order, so {0x01, 0xAB} becomes "01-AB".
            return BitConverter.ToString(array);
        }

        public static string ToLEString(this byte[] array)
        {
            // Reversed on a copy so the caller's array keeps its order; {0x01, 0xAB} gives
            // "AB-01".
            byte[] cloneArray = array.Cloned();
            Array.Reverse(cloneArray);
            return BitConverter.ToString(cloneArray);
        }

        public static byte[] Cloned(this byte[] array)
        {
            return (byte[])array.Clone();
        }

        public static byte[] Modified(this byte[] array, int index, Func<byte, byte> op)
        {
            byte[] cloned = array.Cloned();
            // The operation receives the original byte at index; an index outside the array
            // throws.
            cloned[index] = op(array[index]);
            return cloned;
        }
        

        /// <summary>
        /// 追加byte
        /// Example)
        /// byte[] src = new byte[] { 6, 7, 8 };
        /// byte[] result = src.Inserted(1);
        /// result => {1, 6, 7, 8}
        /// </summary>
        public static byte[] Inserted(this byte[] array, byte b)
        {
            // One slot larger, with the old bytes shifted to start at index 1 so the new byte
            // lands first.
            byte[] newArray = new byte[array.Length + 1];
            array.CopyTo(newArray, 1);
            newArray[0] = b;
            return newArray;
        }

        /// <summary>
        /// byte[]型の比較を行います
        /// </summary>
        /// <param name="array">対象の配列</param>
        /// <param name="other">比較する配列</param>
        /// <returns>比較する配列が対象の配列と同一の場合はtrue、それ以外の場合はfalse</returns>
        public static bool EqualsArray(this byte[] array, byte[] other)
        {
            if(other == null)
            {
                return false;
            }

            // Different lengths are unequal; equal lengths, including two empty arrays, go on to
            // the byte-by-byte scan, which stops at the first mismatch.
            if (array.Length != other.Length) {
                return false;
            }

            var isDiff = false;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] != other[i]) {
                    isDiff = true;
                    break;
                }
            }

            return !isDiff;
        }
    }
}
