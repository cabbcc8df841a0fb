using System.Collections.Generic;
using System.Linq;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Combinations of sequences.
    /// </summary>
    public static class Combinations
    {
        /// <summary>
        /// Every ordered choice of one item from each sequence, e.g. {a,b} x {c} gives (a,c), (b,c).
        /// </summary>
        public static IEnumerable<IEnumerable<T>> CartesianProduct<T>(IEnumerable<IEnumerable<T>> sequences)
        {
            IEnumerable<IEnumerable<T>> result = new[] { Enumerable.Empty<T>() };
            foreach (var sequence in sequences)
            {
                var items = sequence;
                result = result.SelectMany(prefix => items, (prefix, item) => prefix.Concat(new[] { item }));
            }
            return result;
        }
    }
}
