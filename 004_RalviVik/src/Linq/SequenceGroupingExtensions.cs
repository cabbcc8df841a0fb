/*
 * Groups consecutive runs of items that have equal keys, keeping source order, instead of
 * collecting all equal keys together as GroupBy does. Items with keys A, A, B, A yield three
 * groups: [A, A], [B], [A]. Each group is a list filled while the source is read and yielded once
 * its run ends, and an empty source yields no groups.
 */
using System.Collections.Generic;
using System.Linq;

namespace RalviVik.Linq
{
    public static class SequenceGroupingExtensions
    {
        public static IEnumerable<IGrouping<TKey,TSource>> SplitToEqualKeySequences<TSource,TKey>(this IEnumerable<TSource> items, System.Func<TSource,TKey> keySelector)
        {
            var enumer = items.GetEnumerator();

            if(enumer.MoveNext())
            {
                var curKey = keySelector(enumer.Current);

                var sequence = new Grouping<TKey,TSource> {Key=curKey};

                sequence.Add(enumer.Current);
                
                while(enumer.MoveNext())
                {
                    var newKey = keySelector(enumer.Current);

                    // Keys are compared with their own Equals, not with a supplied comparer.
                    if(curKey.Equals(newKey))
                    {
                        sequence.Add(enumer.Current);
                    }
                    else
                    {
                        yield return sequence;
                        
                        curKey = newKey;

                        sequence = new Grouping<TKey,TSource> {Key=curKey};

                        sequence.Add(enumer.Current);
                    }
                }

                // The final run has no following key to end it, so it is yielded after the loop.
                yield return sequence;
            }
        }

        /// <summary>
        /// A list that also carries its key, which lets it serve as the IGrouping result.
        /// </summary>
        private class Grouping<TKey,TElement> : List<TElement>, IGrouping<TKey,TElement>
        {
            private TKey key;
            public TKey Key {
                get { return key; }
                set { key = value; }
            }
        }

    }
}
