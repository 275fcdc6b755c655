/*
 * A ScrollView that raises events for scroll offset changes, flings, touches and the end of
 * scrolling. OnScrollChanged and Fling call the base first and then pass their arguments to
 * Scrolled and FlingEvent. OnTouchEvent and OnInterceptTouchEvent both raise Touched with true on
 * down or move and false on up or cancel, so one gesture can raise Touched along both paths.
 * Lifting the finger starts a poll that checks ScrollY every 100 ms and raises ScrollStopped when
 * two checks in a row match. Setting EnableScrolling to false stops the view from intercepting
 * touches from its children.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
    public class ScrollViewWithScrolledEvent : ScrollView
    {
        /// <summary>
        /// ScrollY saved at the last poll; ScrollerTask compares the current ScrollY with it.
        /// </summary>
        private int initialPosition;
        /// <summary>
        /// Delay in milliseconds between polls, passed to PostDelayed.
        /// </summary>
        private const int checkDelay = 100;
        private bool _enableScrolling = true;

        private void Initialize()
        {
        }

        public ScrollViewWithScrolledEvent(Context context)
            : base(context)
        {
            this.Initialize();
        }

        public ScrollViewWithScrolledEvent(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.Initialize();
        }

        public ScrollViewWithScrolledEvent(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            this.Initialize();
        }

        public event EventHandler<ScrollChangedEventArgs> Scrolled;
        public event EventHandler<TouchEventArgs> Touched;
        public event EventHandler<FlingEventArgs> FlingEvent;
        public event EventHandler ScrollStopped;

        public bool EnableScrolling
        {
            get
            {
                return _enableScrolling;
            }
            set
            {
                _enableScrolling = value;
            }
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);

            // The delegate is copied before the null check, so a handler removed between the check
            // and the call cannot cause a null invocation.
            var handler = this.Scrolled;
            if (handler != null)
            {
                handler(this, new ScrollChangedEventArgs(l, t, oldl, oldt));
            }
        }

        public override void Fling(int velocityY)
        {
            base.Fling(velocityY);

            var handler = this.FlingEvent;
            if (handler != null)
            {
                handler(this, new FlingEventArgs(velocityY));
            }
        }

        public sealed class FlingEventArgs : EventArgs
        {
            public FlingEventArgs(int velocityY)
            {
                VelocityY = velocityY;
            }

            public int VelocityY { get; private set; }
        }

        public sealed class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool isTouched)
            {
                IsTouched = isTouched;
            }

            public bool IsTouched { get; private set; }
        }

        /// <summary>
        /// Example: ScrollY is 300 when polling starts and 420 after 100 ms, so 420 is saved and
        /// the poll runs again; if ScrollY is still 420 after another 100 ms, ScrollStopped fires
        /// once and polling ends.
        /// </summary>
        private void ScrollerTask()
        {
            var newPosition = ScrollY;
            if (initialPosition - newPosition == 0)
            {
                var handler = ScrollStopped;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            else
            {
                initialPosition = ScrollY;
                PostDelayed(() =>
                {
                    ScrollerTask();
                }, checkDelay);
            }
        }

        private void StartScrollerTask()
        {
            // The position is saved first so the first check measures movement since the finger
            // lifted.
            initialPosition = ScrollY;
            PostDelayed(() =>
            {
                ScrollerTask();
            }, checkDelay);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Polling starts only on Up, so a Cancel ends the touch without any ScrollStopped
            // check.
            if (e.Action == MotionEventActions.Up)
            {
                StartScrollerTask();
            }

            switch (e.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                    InvokeTouched(true);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    InvokeTouched(false);
                    break;
            }
            // The base handling always runs, so scrolling does not depend on the handlers.
            return base.OnTouchEvent(e);
        }

        private void InvokeTouched(bool touched)
        {
            var handler = this.Touched;
            if (handler != null)
            {
                handler(this, new TouchEventArgs(touched));
            }
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Returning early skips the base, so this view never takes the gesture from its
            // children and Touched is not raised here.
            if (!EnableScrolling)
            {
                return false;
            }

            switch (ev.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                    InvokeTouched(true);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    InvokeTouched(false);
                    break;
            }


            var result = base.OnInterceptTouchEvent(ev);
            if (result)
            {
                // Once this view claims the gesture, its ancestors are told not to intercept the
                // rest of it, so an outer scroller does not take over the drag.
                Parent.RequestDisallowInterceptTouchEvent(true);
            }
            return result;
        }
    }
}
