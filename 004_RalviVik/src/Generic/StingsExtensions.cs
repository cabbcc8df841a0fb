/*
 * Splits a string into consecutive pieces of chunkSize characters, the last one possibly shorter:
 * "abcdefg" with 3 yields "abc", "def", "g", and an empty string yields nothing.
 */
using System;
using System.Collections.Generic;

namespace RalviVik.Generic
{
    public static class StingsExtensions
    {
        public static IEnumerable<string> SplitToChunks(this string value, int chunkSize)
        {
            var valueLength = value.Length;
            for (int pos = 0; pos < value.Length; )
            {
                yield return value.Substring(pos, Math.Min(chunkSize, valueLength - pos));
                pos += chunkSize;
            }
        }
    }

}
