/*
 * Mutable integer rectangle with public edges; Width and Height take absolute differences, so
 * swapped edges still give non-negative sizes, e.g. Left 10 and Right 4 give width 6.
 */
using System;

namespace Events.Domain
{
    public struct NodeRect
    {
        /// <summary>
        /// Arguments come in left, top, right, bottom order.
        /// </summary>
        public NodeRect(int l, int t, int r, int b)
        {
            Left = l;
            Right = r;
            Top = t;
            Bottom = b;
        }

        public int Left, Top, Right, Bottom;
        public int Width()
        {
            return Math.Abs(Right-Left);
        }

        public int Height()
        {
            return Math.Abs(Top-Bottom);
        }
    }
}
