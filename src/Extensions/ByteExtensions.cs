/*
 * Decodes a zero-terminated UTF-8 field of at most maxLength bytes starting at startIndex,
 * trimming whitespace.
 */
using System;
using System.Text;

namespace CydaVik.Extensions
{
    public static class ByteExtensions
    {
        private const byte NullCharacter = 0;

        public static string GetNullTerminatedString(this Byte[] array, int startIndex, int maxLength)
        {
            var end = Array.IndexOf(array, NullCharacter, startIndex, maxLength);

            if (end == -1)
            {
                end = maxLength; // null character not found
            }
            else
            {
                // IndexOf returns an absolute position, so startIndex 4 with a zero byte at 9
                // gives length 5.
                end -= startIndex;
            }
            return Encoding.UTF8.GetString(array, startIndex, end).Trim();
        }
    }
}
