/*
 * Helpers for collections and sequences: bulk-adding to an ObservableCollection, picking the
 * element with the largest key, and sorting strings with numbers in numeric order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// Items are added one at a time, so each raises its own change notification; a null
        /// collection throws before any item is added.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> oc, IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(@"collection");

            foreach (var i in collection)
                oc.Add(i);
        }

        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return source.MaxBy(selector, Comparer<TKey>.Default);
        }

        /// <summary>
        /// Only a strictly greater key replaces the current best, so ties keep the first element:
        /// keys 3, 5, 5 return the first 5. An empty sequence throws.
        /// </summary>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector, IComparer<TKey> comparer)
        {
            if (source == null) throw new ArgumentNullException(@"source");
            if (selector == null) throw new ArgumentNullException(@"selector");
            if (comparer == null) throw new ArgumentNullException(@"comparer");

            using (IEnumerator<TSource> sourceIterator = source.GetEnumerator())
            {
                if (!sourceIterator.MoveNext())
                {
                    throw new InvalidOperationException(@"Sequence contains no elements");
                }

                var max = sourceIterator.Current;
                var maxKey = selector(max);
                while (sourceIterator.MoveNext())
                {
                    var candidate = sourceIterator.Current;
                    var candidateProjected = selector(candidate);
                    if (comparer.Compare(candidateProjected, maxKey) > 0)
                    {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }
                return max;
            }
        }

        public static IEnumerable<T> OrderByAlphaNumeric<T>(this IEnumerable<T> source, Func<T, string> selector)
        {
            // Finds the longest digit run across all items; if there are no digits, Max over
            // nullable ints gives null and the width becomes 0.
            int max = source.SelectMany(i => Regex.Matches(selector(i), @"\d+").Cast<Match>().Select(m => (int?)m.Value.Length)).Max() ?? 0;

            // Digit runs are padded to that width so text order matches numeric order: with width
            // 2, "Task 2" becomes "Task 02" and sorts before "Task 10".
            return source.OrderBy(i => Regex.Replace(selector(i), @"\d+", m => m.Value.PadLeft(max, '0')));
        }
    }
}
