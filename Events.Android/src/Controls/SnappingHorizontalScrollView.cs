/*
 * A horizontal scroll view that pages through equal-width items and snaps to a whole item when the
 * finger lifts. OnTouch records the raw finger X on Down, and again on the first Move after a
 * snap. On Up it compares that start with the lift position, moves ActiveItem by at most one and
 * animates to that item's offset through SmoothScrollTo. ActiveItem, ItemWidth, Margin and MaxItem
 * are shared by the touch logic, the offset helpers and the ScrollFactor methods, which turn the
 * current ScrollX back into an item index and a fraction between items. Touch, scroll and snap
 * changes are reported through the Touched, Scrolled and Snapped events.
 */
using System;

using Android.Util;

using Android.Views;

using Android.Widget;

using Android.Content;


namespace Events.Android.Controls
{
    public class SnappingHorizontalScrollView : HorizontalScrollView, View.IOnTouchListener, GestureDetector.IOnGestureListener
    {
        private GestureDetector gestureDetector;

        /// <summary>
        /// Last target offset in pixels, computed by ScrollTo or SmoothScrollTo.
        /// </summary>
        int scrollTo = 0;

        /// <summary>
        /// Backing index for ActiveItem. ScrollTo and SmoothScrollTo write it directly, which moves
        /// the index without raising Snapped.
        /// </summary>
        int activeItem = 0;

        /// <summary>
        /// Divisor of itemWidth that gives the minimum finger travel counted as a swipe. With
        /// itemWidth 400, a lift must be more than 10 px from the start to change item.
        /// </summary>
        private static int SWIPE_PAGE_ON_FACTOR = 40;
        /// <summary>
        /// Raw screen X where the current swipe started, set on Down and on the first Move after a
        /// snap.
        /// </summary>
        float prevScrollX;

        /// <summary>
        /// True after each snapping lift until the next Move has stored the swipe start. Exposed
        /// through Snapping.
        /// </summary>
        private bool start = true;
        private bool isScrollingEnabled = true;
        int itemWidth;
        /// <summary>
        /// Raw screen X at the last Up, compared with prevScrollX to pick the swipe direction.
        /// </summary>
        private float currentScrollX;

        public sealed class SnappedEventArgs : EventArgs
        {
            public SnappedEventArgs(int index)
            {
                ActiveIndex = index;
            }
            public int ActiveIndex { get; private set; }
        }

        public SnappingHorizontalScrollView(Context context) : base(context)
        {
            Initialize();
        }

        public SnappingHorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SnappingHorizontalScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Sets MaxItem and ItemWidth before Initialize, so the snap bounds and swipe threshold are
        /// in place before the first touch.
        /// </summary>
        public SnappingHorizontalScrollView(Context context, int maxItem, int itemWidth) : base(context)
        {
            MaxItem = maxItem;
            ItemWidth = itemWidth;
            Initialize();
        }

        public event EventHandler<ScrollChangedEventArgs> Scrolled;
        public event EventHandler<ScrollViewWithScrolledEvent.TouchEventArgs> Touched;

        public event EventHandler<SnappedEventArgs> Snapped;
        public bool SnappingEnabled { get; set; }

        public bool FixedX { get; set; }
        public int MaxItem { get; set; }
        public int Margin { get; set; }

        #region sorry

        private int _x;
        private float _factor;

        #endregion

        /// <summary>
        /// The setter marks activeItemChanged and raises Snapped on every assignment, even when the
        /// value is unchanged, so OnTouch can reassign the same index to report a snap that stayed
        /// on the current item.
        /// </summary>
        public int ActiveItem
        {
            get { return activeItem; }
            private set {
                activeItemChanged = true;
                activeItem = value;
                var handler = Snapped;
                if (handler != null)
                {
                    handler(this, new SnappedEventArgs(activeItem));
                }
            }
        }

        /// <summary>
        /// Cleared at the start of each Up and set by the ActiveItem setter, so OnTouch can tell
        /// whether the lift already raised Snapped.
        /// </summary>
        bool activeItemChanged = false;
        public int ItemWidth
        {
            get { return itemWidth; }
            set
            {
                itemWidth = value;
            }
        }

        public bool ScrollingEnabled
        {
            get { return isScrollingEnabled; }
            set { isScrollingEnabled = value; }
        }

        /// <summary>
        /// The view registers itself as its own touch listener, so OnTouch sees each event before
        /// the base scroll view handles it. ActiveItem is set to 0 during construction, when
        /// Snapped cannot yet have subscribers.
        /// </summary>
        private void Initialize()
        {
            gestureDetector = new GestureDetector(this);

            this.SetOnTouchListener(this);

            ActiveItem = 0;
        }

        public bool TouchEventsDisabled { get; set; }

        #region IOnTouchListener implementation

        /// <summary>
        /// Returns true only for an Up handled by snapping, so the base scroll view does not act on
        /// that lift. Every other action returns false, which lets normal dragging continue.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (TouchEventsDisabled)
            {
                return false;
            }

            var touchStartX = (int)e.RawX;
            
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    SmoothingRightNow = false;
                    prevScrollX = touchStartX;
                    InvokeTouched(true);
                    break;
                case MotionEventActions.Move:
                    SmoothingRightNow = false;
                    InvokeTouched(true);
                    // start is true after each snapping Up, so the first following Move records
                    // the start position again, alongside the value set on Down.
                    if (start == true)
                    {
                        prevScrollX = touchStartX;
                        start = false;
                    }
                    break;
                case MotionEventActions.Cancel:
                    InvokeTouched(false);
                    break;
                // Code here is responsible for snapping, once the user has lifted their finger off of
                // the screen. Using the width of the individual elements, this class will determine which
                // snap position to go to, next or previous, or come back to the current item
                case MotionEventActions.Up:
                    activeItemChanged = false;
                    InvokeTouched(false);
                    if (SnappingEnabled)
                    {
                        start = true;
                        currentScrollX = touchStartX;
                        // Integer division. With itemWidth 400, min is 10: lifting 30 px left of
                        // the start advances one item, while 5 px either way is no swipe and
                        // scrolls back to the current item. An itemWidth below 40 gives min 0.
                        int min = itemWidth / SWIPE_PAGE_ON_FACTOR;
                        if (prevScrollX - currentScrollX > min)
                        {
                            // Swiping Left
                            if (ActiveItem < (MaxItem - 1))
                            {
                                ActiveItem = ActiveItem + 1;
                            }
                        }
                        else if (currentScrollX - prevScrollX > min)
                        {
                            // Swiping Right
                            if (ActiveItem > 0)
                            {
                                ActiveItem = (ActiveItem - 1);
                            }
                        }
                        else
                        {
                            // bounce to the regular position
                            SmoothScrollTo(activeItem);
                        }
                        Log.Debug("Swipe", "ActiveItem = {0}", ActiveItem);
                        // Animates to the chosen item's offset. SmoothScrollTo writes activeItem
                        // without raising Snapped.
                        SmoothScrollTo(activeItem);
                        // When no step was taken (no swipe, or already at the first or last item),
                        // the index is reassigned to itself so Snapped still fires once for this
                        // lift.
                        if (!activeItemChanged)
                        {
                            ActiveItem = activeItem;
                        }
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Mirrors start: true between a snapping lift and the next Move.
        /// </summary>
        public bool Snapping
        {
            get { return start; }
        }

        /// <summary>
        /// Raises Touched with true while a finger is down or moving, and with false on lift or
        /// cancel.
        /// </summary>
        private void InvokeTouched(bool touched)
        {
            if (Touched != null)
            {
                Touched(this, new ScrollViewWithScrolledEvent.TouchEventArgs(touched));
            }
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return false;
        }

        public bool OnDown(MotionEvent e)
        {
            return false;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        private bool _isSmoothingRightNow;

        /// <summary>
        /// Set true when ScrollTo or an animated SmoothScrollTo starts. Set false when the user
        /// touches down or drags, or when SmoothScrollTo positions between items.
        /// </summary>
        public bool SmoothingRightNow
        {
            get
            {
                return _isSmoothingRightNow;
            }
            set
            {
                _isSmoothingRightNow = value;
            }
        }

        

        /// <summary>
        /// Forwards each scroll position change as a Scrolled event after the base handling,
        /// whether it came from dragging or from the scroll helpers below.
        /// </summary>
        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);

            if (Scrolled != null)
            {
                Scrolled(this, new ScrollChangedEventArgs(l, t, oldl, oldt));
            }
        }
        #endregion

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
           return false;
        }

        /// <summary>
        /// Left scroll offset in pixels for item i: 0 for the first item, otherwise i * ItemWidth -
        /// Margin. With ItemWidth 300 and Margin 20, item 2 maps to 580 and item 3 to 880.
        /// </summary>
        int OffsetForItem(int i)
        {
            int j = scrollTo;

            if (i == 0)
            {
                j = 0;
            }
            else
            {
                j = i * ItemWidth;
                j -= Margin;
            }

            return j;
        }

        /// <summary>
        /// Like OffsetForItem but shifted 2 dp left, with an optional Margin adjustment. The first
        /// item sits at minus 2 dp.
        /// </summary>
        int OffsetForHighlight(int i, bool considerMargin = false)
        {
            int j = scrollTo;

            if (i == 0)
            {
                j = -(int)Events.Android.Services.DimensionCalculator.Instance.PixelsFromDP(2);
            }
            else
            {
                j = i * ItemWidth - (int)Events.Android.Services.DimensionCalculator.Instance.PixelsFromDP(2);
                if (considerMargin)
                {
                    j += Margin - (int)Events.Android.Services.DimensionCalculator.Instance.PixelsFromDP(2);
                }
            }

            return j;
        }

        /// <summary>
        /// Fraction of the way ScrollX has moved from the active item's highlight offset toward the
        /// next one. With ItemWidth 300 and 2 dp as 4 px, ActiveItem 1 gives offset 296 and next
        /// 596, so ScrollX 446 returns 0.5. It returns 0 at the exact offset, when ActiveItem is
        /// not below MaxItem, or when the two offsets coincide. A ScrollX before the offset gives a
        /// negative fraction.
        /// </summary>
        public float ScrollFactorForHighlight()
        {
            int offset = OffsetForHighlight(ActiveItem);

            int j = this.ScrollX;

            if (j != offset)
            {
                if (ActiveItem < MaxItem)
                {
                    float next = OffsetForHighlight(ActiveItem + 1);

                    float dist = next - offset;

                    if (dist == 0)
                    {
                        return 0;
                    }
                    return (j - offset) / dist;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Index of the item whose offset ScrollX has reached: the active item when ScrollX is at
        /// or past its offset, otherwise the one before it.
        /// </summary>
        public int ActiveItemForFactor()
        {
            int offset = OffsetForItem(ActiveItem);

            int j = this.ScrollX;

            if (j >= offset)
            {
                return ActiveItem;
            }
            else
            {
                return (ActiveItem - 1);
            }
        }

        /// <summary>
        /// Fraction of the way between two neighbouring items. It is measured from the active item
        /// when ScrollX is at or past its offset and from the previous item otherwise, so it pairs
        /// with ActiveItemForFactor. With ItemWidth 300, Margin 20 and ActiveItem 2 (offset 580),
        /// ScrollX 430 uses item 1 (offset 280, next 580) and returns 150 / 300 = 0.5.
        /// </summary>
        public float ScrollFactor()
        {
            int offset = OffsetForItem(ActiveItem);

            int j = this.ScrollX;

            if (j >= offset)
            {
                if (ActiveItem < MaxItem)
                {
                    float next = OffsetForItem(ActiveItem + 1);

                    float dist = next - offset;

                    if (dist == 0)
                    {
                        return 0;
                    }
                    // The int numerator is divided by a float distance, so the result keeps its
                    // fractional part.
                    return (j - offset) / dist;
                }
                else
                {
                    return 0;
                }
            }
            else if (j < offset)
            {
                int previous = ActiveItem - 1;

                offset = OffsetForItem(previous);

                if (previous < MaxItem)
                {
                    float next = OffsetForItem(previous + 1);

                    float dist = next - offset;

                    if (dist == 0)
                    {
                        return 0;
                    }

                    return (j - offset) / dist;
                }
                else
                {
                    return 0;
                }
            }
                
            return 0;
        }

        /// <summary>
        /// Jumps without animation to item x's offset, sets the index without raising Snapped and
        /// marks SmoothingRightNow. The call below passes two ints, so it reaches the base view's
        /// ScrollTo(int, int) rather than this method.
        /// </summary>
        public void ScrollTo(int x)
        {
            activeItem = x;
            
            scrollTo = OffsetForItem(x);

            _x = x;

            SmoothingRightNow = true;

            this.ScrollTo(scrollTo, 0);
        }

        /// <summary>
        /// The target is interpolated between item x and item x + 1, then truncated. With ItemWidth
        /// 300, Margin 20, x 1 and factor 0.5, it is 280 + 300 * 0.5 = 430. A factor of 0 animates
        /// through the base SmoothScrollTo; any other factor jumps straight to the target.
        /// </summary>
        public void SmoothScrollTo(int x, float factor = 0)
        {
            activeItem = x;

            scrollTo = OffsetForItem(x);

            int next = OffsetForItem(x + 1);

            scrollTo = (int)(scrollTo + (next - scrollTo) * factor); 

            _x = x;

            _factor = factor;

            if (factor == 0)
            {
                SmoothingRightNow = true;
                
                base.SmoothScrollTo(scrollTo, 0);
            }
            else
            {
                SmoothingRightNow = false;

                this.ScrollTo(scrollTo, 0);

                UpdateHighlightPosition(activeItem, factor);
            }
        }

        [Obsolete("Highlight removed")]
        public void UpdateHighlightPosition(int x, float factor, bool animate = false, bool smoothingRightNow = false)
        {
            
        }

        #region IOnGestureListener implementation

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return false;
        }

        #endregion

        #region IOnGestureListener implementation

        /// <summary>
        /// Down asks the parent chain not to intercept, so an enclosing scrolling container does
        /// not take the gesture. With ScrollingEnabled off, this view never intercepts moves,
        /// leaving them to its children. Up and Cancel pass through here, so Touched reports the
        /// end of the touch.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    Parent.RequestDisallowInterceptTouchEvent(true);
                    break;
                case MotionEventActions.Move:
                    if (!ScrollingEnabled)
                    {
                        return false;
                    }
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    InvokeTouched(false);
                    break;
            }
            return base.OnInterceptTouchEvent(ev);
        }

        #endregion
    }
}
