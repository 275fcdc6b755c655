using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Events.Utils
{
    public static class ListExtensions
    {
        /// <summary>
        /// A read-only view of the list: later changes to the list show through it.
        /// </summary>
        public static IReadOnlyCollection<T> AsReadonly<T>(this IList<T> list)
        {
            return new ReadOnlyCollection<T>(list);
        }

        /// <summary>
        /// Position of the first item equal to item, or -1.
        /// </summary>
        public static int IndexOf<T>(this IReadOnlyList<T> list, T item)
        {
            var comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < list.Count; i++)
            {
                if (comparer.Equals(list[i], item))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps each item together with the one before and the one after it; the first item gets
        /// default(T) as previous and the last one default(T) as next.
        /// </summary>
        public static IEnumerable<TResult> SelectWithNeighbors<T, TResult>(this IEnumerable<T> source, Func<T, T, T, TResult> selector)
        {
            using (var e = source.GetEnumerator())
            {
                if (!e.MoveNext())
                {
                    yield break;
                }
                T previous = default(T);
                T current = e.Current;
                while (e.MoveNext())
                {
                    T next = e.Current;
                    yield return selector(previous, current, next);
                    previous = current;
                    current = next;
                }
                yield return selector(previous, current, default(T));
            }
        }
    }
}
