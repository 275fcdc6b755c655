using System.Collections;
using System.Collections.Generic;

namespace Events.Utils
{
    /// <summary>
    /// Binary min-heap: the node with the lowest priority comes first, and nodes of equal priority
    /// come out in the order they were enqueued. The position of each node is kept in the node
    /// itself, so a node can be in one queue at a time. The size given is the starting capacity;
    /// the heap grows past it. Not thread-safe.
    /// </summary>
    public sealed class HeapPriorityQueue<T> : IPriorityQueue<T> where T : class, IPriorityQueueNode
    {
        private readonly List<T> _nodes;
        private long _insertionCounter;

        public HeapPriorityQueue(int maxNodes)
        {
            _nodes = new List<T>(maxNodes);
        }

        public int Count => _nodes.Count;

        public int MaxSize => _nodes.Capacity;

        /// <summary>
        /// Null when the queue is empty.
        /// </summary>
        public T First => _nodes.Count > 0 ? _nodes[0] : null;

        public void Clear()
        {
            _nodes.Clear();
        }

        public bool Contains(T node)
        {
            var index = node.QueueIndex;
            return index >= 0 && index < _nodes.Count && ReferenceEquals(_nodes[index], node);
        }

        public void Enqueue(T node, double priority)
        {
            node.Priority = priority;
            node.InsertionIndex = _insertionCounter++;
            node.QueueIndex = _nodes.Count;
            _nodes.Add(node);
            MoveUp(node.QueueIndex);
        }

        /// <summary>
        /// Removes and returns the first node, or null when the queue is empty.
        /// </summary>
        public T Dequeue()
        {
            var first = First;
            if (first != null)
            {
                Remove(first);
            }
            return first;
        }

        public void Remove(T node)
        {
            if (!Contains(node))
            {
                return;
            }

            var index = node.QueueIndex;
            var lastIndex = _nodes.Count - 1;
            if (index != lastIndex)
            {
                Swap(index, lastIndex);
            }
            _nodes.RemoveAt(lastIndex);

            if (index < _nodes.Count)
            {
                // The node moved into the gap may belong either above or below it.
                var moved = _nodes[index];
                MoveUp(index);
                MoveDown(moved.QueueIndex);
            }
        }

        public void UpdatePriority(T node, double priority)
        {
            node.Priority = priority;
            MoveUp(node.QueueIndex);
            MoveDown(node.QueueIndex);
        }

        /// <summary>
        /// Enumerates the nodes in heap order, not in priority order.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (var i = 0; i < _nodes.Count; i++)
            {
                yield return _nodes[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private bool Precedes(T a, T b)
        {
            if (a.Priority != b.Priority)
            {
                return a.Priority < b.Priority;
            }
            return a.InsertionIndex < b.InsertionIndex;
        }

        private void MoveUp(int index)
        {
            while (index > 0)
            {
                var parent = (index - 1) / 2;
                if (!Precedes(_nodes[index], _nodes[parent]))
                {
                    break;
                }
                Swap(index, parent);
                index = parent;
            }
        }

        private void MoveDown(int index)
        {
            while (true)
            {
                var left = 2 * index + 1;
                if (left >= _nodes.Count)
                {
                    break;
                }
                var right = left + 1;
                var best = right < _nodes.Count && Precedes(_nodes[right], _nodes[left]) ? right : left;
                if (!Precedes(_nodes[best], _nodes[index]))
                {
                    break;
                }
                Swap(index, best);
                index = best;
            }
        }

        private void Swap(int i, int j)
        {
            var a = _nodes[i];
            var b = _nodes[j];
            _nodes[i] = b;
            _nodes[j] = a;
            b.QueueIndex = i;
            a.QueueIndex = j;
        }
    }
}
