/*
 * Appends every item of a sequence to a StringBuilder through a caller-supplied writer, with the
 * delimiter only between items, and returns the same builder for chaining.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RalviVik.Generic
{
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendSequence<TSource>(
                this StringBuilder sb,
                IEnumerable<TSource> items,
                Action<TSource, StringBuilder> itemAppendingFunc,
                string delimiter)
        {
            var e = items.GetEnumerator();

            // The first item gets no delimiter before it, so [1,2,3] with "," gives "1,2,3"; an
            // empty sequence leaves the builder unchanged.
            if (e.MoveNext())
            {
                itemAppendingFunc(e.Current, sb);
                while (e.MoveNext())
                {
                    sb.Append(delimiter);
                    itemAppendingFunc(e.Current, sb);
                }
            }

            return sb;
        }
    }
}
