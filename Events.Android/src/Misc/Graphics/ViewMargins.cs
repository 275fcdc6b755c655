/*
 * An immutable set of four pixel margins; the debugger shows all four at once.
 */
using System.Diagnostics;

namespace Events.Android.Misc.Graphics
{
    /// <summary>
    /// The four margins of a view, in pixels.
    /// </summary>
    [DebuggerDisplay("[ViewMargins: Left={Left} Top={Top} Right={Right} Bottom={Bottom}]")]
    struct ViewMargins
    {
        public readonly int Left;
        public readonly int Top;
        public readonly int Right;
        public readonly int Bottom;

        /// <summary>
        /// All four margins zero, the same values as default(ViewMargins).
        /// </summary>
        public static readonly ViewMargins Empty = new ViewMargins(0, 0, 0, 0);

        public ViewMargins(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }
}
