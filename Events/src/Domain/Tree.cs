/*
 * Holds nodes for vertical range queries. Nodes are added to a list, Balanse snapshots them into
 * an array ordered by the model's Y, and Search binary-searches that array on the rectangles' Top
 * and Bottom to return one contiguous slice. Search needs Balanse to have run first, because the
 * array is null before it and after Reset. Reset disposes each model's view and detaches model and
 * view from the snapshot, but keeps the list of added nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Events.Domain
{
    internal class Tree
    {
        private List<Node> Nodes;
        private Node[] NodesArray;

        public Tree()
        {
            Nodes = new List<Node>();
        }

        public void Reset()
        {
            // Before any Balanse, or after a previous Reset, there is nothing to release.
            if (NodesArray == null)
                return;
            foreach (var node in NodesArray)
            {
                if (node.Model != null)
                {
                    var view = node.Model.View as IDisposable;
                    if (view != null)
                    {
                        view.Dispose();
                    }
                    node.Model.View = null;
                    node.Model = null;
                }  
            }
            NodesArray = null;
        }

        public void Balanse()
        {
            NodesArray = Nodes.OrderBy(n => n.Model.Y).ToArray();
        }

        public void Add(Node n)
        {
            Nodes.Add(n);
        }

        /// <summary>
        /// Returns the first index in [low, high) whose Top exceeds target, or high if none does;
        /// e.g. Tops 0, 10, 20 and target 10: mid 1 has Top 10 so low becomes 2, mid 2 has Top 20
        /// so high becomes 2, result 2.
        /// </summary>
        private int FindEnd(int target, int low, int high)
        {
            while (low != high)
            {
                int mid = (low + high)/2;

                if (NodesArray[mid].Rect.Top <= target)
                    low = mid + 1;
                else
                    high = mid;

            }
            return low;
        }

        /// <summary>
        /// Returns the first index whose Bottom is at least target, or high if none is; e.g.
        /// Bottoms 5, 15, 25 and target 12: mid 1 qualifies so high becomes 1, mid 0 does not so
        /// low becomes 1, result 1.
        /// </summary>
        private int FindStart(int target, int low, int high)
        {
            while (low <= high)
            {
                if (low == high) 
                    return low;

                int mid = (low + high)/2;

                if (NodesArray[mid].Rect.Bottom >= target)
                    high = mid;
                else
                    low = mid+1;
            }
            return low;
        }

        public IEnumerable<Node> Search(int y, int height)
        {
            // Passing the array length as high lets each search return that length when no node
            // qualifies.
            var start = FindStart(y, 0, NodesArray.Count());
            var end = FindEnd(y + height, 0, NodesArray.Count());
            // If end is before start the count is negative, and Take then yields an empty
            // sequence.
            var count = end-start;

            return NodesArray.Skip(start).Take(count);
        }
    }
}
