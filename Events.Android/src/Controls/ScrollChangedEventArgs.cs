using System;
using Events.Android.Utils;

namespace Events.Android.Controls
{
    /// <summary>
    /// A scroll view's scroll offsets after a scroll step.
    /// </summary>
    public sealed class ScrollChangedEventArgs : EventArgs
    {
        public ScrollChangedEventArgs(int left, int top, int oldLeft, int oldTop)
        {
            CurrentOrigin = new ScrollOrigin { Horizontal = left, Vertical = top };
        }

        public ScrollOrigin CurrentOrigin { get; }
    }
}
