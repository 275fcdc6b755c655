/*
 * Frame layout that keeps all touch events away from its children until AllowTouches is called; no
 * call turns blocking back on.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
    [Register("events.android.controls.UntouchableLayout")]
    sealed class UntouchableLayout : FrameLayout
    {
        private bool _touchesAllowed;

        public UntouchableLayout(Context context)
            : base(context)
        {
        }

        public UntouchableLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public UntouchableLayout(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public void AllowTouches()
        {
            _touchesAllowed = true;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Returning true while touches are blocked intercepts each event, so it goes to this
            // layout's own touch handling instead of to its children.
            return !_touchesAllowed || base.OnInterceptTouchEvent(ev);
        }
    }
}
