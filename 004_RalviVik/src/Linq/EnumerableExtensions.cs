/*
 * Sequence helpers for fixed-size batching, pairing with a second sequence that must be long
 * enough, indexed iteration, random reordering and an emptiness test. Split and Zip are iterators,
 * so they read their sources lazily, and their exceptions surface during enumeration rather than
 * at the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalviVik.Linq
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Five items with length 2 give [a,b], [c,d], [e]. If the source ends exactly on a batch
        /// boundary, the next list is empty and is skipped: continue in a do-while jumps to the
        /// condition, which then ends the loop.
        /// </summary>
        public static IEnumerable<List<T>> Split<T>(this IEnumerable<T> items, int length)
        {
            var isLastEmpty = false;
            var enumer = items.GetEnumerator();

            do
            {
                var list = new List<T>(length);
                for (var i = 0; i < length; i++)
                {
                    if (enumer.MoveNext())
                    {
                        list.Add(enumer.Current);
                    }
                    else
                    {
                        isLastEmpty = true;
                        break;
                    }
                }

                if (list.Count <= 0) continue;

                yield return list;

            } while (!isLastEmpty);
        }
        
        public static IEnumerable<TTarget> Zip<TSource1,TSource2,TTarget>(this IEnumerable<TSource1> seq1, IEnumerable<TSource2> seq2, Func<TSource1, TSource2, TTarget> zipFunc)
        {
            var enum1 = seq1.GetEnumerator();
            var enum2 = seq2.GetEnumerator();

            while(enum1.MoveNext())
            {
                // Elements left over in seq2 after seq1 ends are ignored.
                if (!enum2.MoveNext()) throw new ArgumentOutOfRangeException("seq2", "The second source sequence is too short.");
                yield return zipFunc(enum1.Current, enum2.Current);
            }
        }

        public static void ForEachWithIndex<TSource>(this IEnumerable<TSource> ie, Action<TSource, int> action)
        {
            var i = 0;
            foreach (var e in ie) action(e, i++);
        }

        /// <summary>
        /// Gives each item a random sort key and orders the items by it; the result is a new list.
        /// </summary>
        public static List<T> Shuffle<T>(this IEnumerable<T> list)
        {
            var r = new Random();

            var shuffledList =
                from item in list
                select new
                {
                    Number = r.Next(),
                    Item = item,
                }
                into pair
                orderby pair.Number
                select pair.Item;

            return shuffledList.ToList();
        }

        /// <summary>
        /// Any stops after the first element, so only that much of the sequence is read.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> sequence)
        {
            return !sequence.Any();
        }

    }

}
