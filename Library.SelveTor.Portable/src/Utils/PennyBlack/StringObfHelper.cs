/*
 * DeObf turns stored text into a string: it decodes base64, rotates the whole byte array right by
 * one bit and reads the bytes as ASCII. ShiftRight and RotateRight change the array in place.
 */
using System;
using System.Text;

namespace Library.SelveTor.Portable.Utils.PennyBlack
{
    public class StringObfHelper
    {
        public static string DeObf(string value)
        {
            var bytes = Convert.FromBase64String(value);
            RotateRight(bytes);

            return Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// Treats the array as one bit string, first byte first, and shifts it right by one bit.
        /// Each byte's low bit becomes the next byte's high bit, and the last byte's low bit is
        /// returned. For example, {0x03, 0x02} becomes {0x01, 0x81} and returns false. An empty
        /// array is left alone and gives false.
        /// </summary>
        public static bool ShiftRight(byte[] bytes)
        {
            var shiftedBitLost = false;
            var endPosition = bytes.Length - 1;
            for (var i = endPosition; i >= 0; i--)
            {
                var isLastBitSetByte = (bytes[i] & 1) > 0;
                if (i < endPosition)
                {
                    if (isLastBitSetByte)
                    {
                        bytes[i + 1] = (byte)(bytes[i + 1] | 128);
                    }
                }
                else
                {
                    shiftedBitLost = isLastBitSetByte;
                }

                bytes[i] = (byte)(bytes[i] >> 1);
            }

            return shiftedBitLost;
        }

        /// <summary>
        /// Moves the bit pushed out of the last byte into the high bit of the first byte, so {0x01}
        /// becomes {0x80}.
        /// </summary>
        public static void RotateRight(byte[] bytes)
        {
            var shiftedBitLost = ShiftRight(bytes);
            if (shiftedBitLost)
            {
                bytes[0] = (byte)(bytes[0] | 128);
            }
        }
    }
}
