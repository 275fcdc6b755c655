/*
 * Merges two collections by a unique key. Items found in only one input pass through unchanged,
 * and items sharing a key are combined by a caller-supplied conflict function. MergeWith builds a
 * dictionary for each input, pairs the entries into merge nodes, and resolves those nodes lazily
 * when the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Events.Utils
{
    public static class CollectionsMerge
    {
        interface IMergeNode<T>
        {
            T Resolve(Func<T, T, T> onConflict);
        }

        sealed class NodeSimple<T> : IMergeNode<T>
        {
            private readonly T _single;

            public NodeSimple(T single)
            {
                _single = single;
            }

            public T Resolve(Func<T, T, T> onConflict)
            {
                return _single;
            }
        }

        sealed class NodeConflicted<T> : IMergeNode<T>
        {
            private readonly T _left;
            private readonly T _right;

            public NodeConflicted(T left, T right)
            {
                _left = left;
                _right = right;
            }

            public T Resolve(Func<T, T, T> onConflict)
            {
                return onConflict(_left, _right);
            }
        }

        // doesn't guarantee order of items
        public static IEnumerable<T> MergeWith<T, TKey>(
            this IEnumerable<T> self,
            IEnumerable<T> other,
            Func<T, TKey> uniqueKeySelector,
            Func<T, T, T> onConflict)
        {
            // ToDictionary throws on a duplicate key within either input, so each collection must
            // have unique keys.
            var thisDict = self.ToDictionary(i => uniqueKeySelector(i), i => i);
            var otherDict = other.ToDictionary(i => uniqueKeySelector(i), i => i);

            var nodes = new List<IMergeNode<T>>();

            foreach (var kvp in thisDict)
            {
                T otherTask;
                if (otherDict.TryGetValue(kvp.Key, out otherTask))
                {
                    // The matching key is removed from otherDict so the second loop adds only
                    // items found solely in other.
                    nodes.Add(new NodeConflicted<T>(kvp.Value, otherTask));
                    // remove node from dict. i.e. items left is ones which only exist in other collection
                    otherDict.Remove(kvp.Key);
                }
                else
                {
                    nodes.Add(new NodeSimple<T>(kvp.Value));
                }
            }

            foreach (var kvp in otherDict)
            {
                nodes.Add(new NodeSimple<T>(kvp.Value));
            }

            // Deferred: onConflict runs on each enumeration of the result. Example: self {A1, B1}
            // and other {B2, C2} keyed by letter yield A1, onConflict(B1, B2), C2.
            return nodes.Select(node => node.Resolve(onConflict));
        }
    }
}
