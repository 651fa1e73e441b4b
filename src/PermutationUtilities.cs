/*
 * Lazily generates ordered arrangements of items without reusing a position. Permute takes each
 * element in turn as the first, recurses on the rest obtained through AllExcept and joins the
 * parts with Concat.
 */
using System.Collections.Generic;

namespace TemporalGraphs
{
    class PermutationUtilities
    {
        /// <summary>
        /// A count of 0 yields one empty sequence, and a count larger than the input yields none.
        /// For example, {1, 2, 3} with count 2 gives 12, 13, 21, 23, 31, 32. Since positions rather
        /// than values are excluded, repeated values give repeated arrangements.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Permute<T>(IEnumerable<T> list, int count)
        {
            if (count == 0)
                yield return new T[0];
            else
            {
                int startingElementIndex = 0;

                foreach (var startingElement in list)
                {
                    var remainingItems = AllExcept(list, startingElementIndex);

                    foreach (var permutationOfRemainder in
                        Permute(remainingItems, count - 1))
                        yield return Concat(new[] {startingElement}, permutationOfRemainder);

                    startingElementIndex += 1;
                }
            }
        }

        public static IEnumerable<T> Concat<T>(IEnumerable<T> a, IEnumerable<T> b)
        {
            foreach (var item in a)
                yield return item;
            foreach (var item in b)
                yield return item;
        }

        public static IEnumerable<T> AllExcept<T>(IEnumerable<T> input, int indexToSkip)
        {
            var index = 0;
            foreach (var item in input)
            {
                if (index != indexToSkip)
                    yield return item;
                index += 1;
            }
        }
    }
}
