/*
 * Shows a description in a scroll view collapsed to eight lines with a continue-reading label, and
 * expands it to the full text when the label is tapped or the text is dragged. On the first layout
 * it pads the text's top so the collapsed lines sit at the bottom of the scroll area, and for
 * longer text it wires the touch, scroll and click handlers. While scrolling, the background
 * darkens and the gradient fades in proportion to the offset, and the offset is clamped at
 * maxScrollToPosition. On finger release a SlideAnimation is prepared and started when scrolling
 * stops, either snapping to the expanded offset or returning to the collapsed state.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Events.Analytics;
using Events.Android.Animations;
using Events.Utils;

using MvvmCross.Platform;

namespace Events.Android.Controls
{
    public class SliderTextView : RelativeLayout, View.IOnTouchListener
    {
        /// <summary>
        /// Milliseconds for a slide across the full scroll height; GetAnimationDuration scales
        /// shorter slides down from it.
        /// </summary>
        const long fullAnimationDuration = 300;
        /// <summary>
        /// minVisibleLines is the line count shown while collapsed; maxLines is the count above
        /// which the continue-reading option is enabled.
        /// </summary>
        const int minVisibleLines = 8;
        /// <summary>
        /// Highest alpha, out of 255, of the black background, reached when fully expanded.
        /// </summary>
        const int maxBackgroundAlpha = 150;
        /// <summary>
        /// Pixel gap kept above the text at its highest scroll position.
        /// </summary>
        const int topMargin = 45;
        const int maxLines = 8;
        const byte zero = 0;

        private TextView description;

        public TextView Description
        {
            get
            {
                if (description == null)
                    description = FindViewById<TextView>(Resource.Id.description);
                return description;
            }
            set { description = value; }
        }

        private ScrollViewWithScrolledEvent scrollContent;

        public ScrollViewWithScrolledEvent ScrollContent
        {
            get
            {
                if (scrollContent == null)
                    scrollContent = FindViewById<ScrollViewWithScrolledEvent>(Resource.Id.scroll_content);
                return scrollContent;
            }
            set { scrollContent = value; }
        }

        private View gradient;

        public View Gradient
        {
            get
            {
                if (gradient == null)
                    gradient = FindViewById<View>(Resource.Id.gradient);
                return gradient;
            }
            set { gradient = value; }
        }

        private TextView continueTextView;

        public TextView ContinueTextView
        {
            get
            {
                if (continueTextView == null)
                {
                    continueTextView = FindViewById<TextView>(Resource.Id.continue_reading_text);
                    // The label text is set once, on the first lookup.
                    continueTextView.Text = Strings.Continue_reading_text;
                }

                return continueTextView;
            }
            set { continueTextView = value; }
        }

        public SliderTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public SliderTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SliderTextView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Offset where the expanded text stops; zero or less means not yet computed.
        /// </summary>
        float maxScrollToPosition = -1;
        /// <summary>
        /// isToUp is the finger direction of the last move; the two scrolled flags make
        /// ScrollContent_Scrolled clamp the offset at maxScrollToPosition from above or from below.
        /// </summary>
        bool isToUp;
        bool isScrolledToUp;
        bool isScrolledToDown;
        bool isContentSet;
        float previousY;
        /// <summary>
        /// Slide prepared on finger release, then started and cleared by
        /// ScrollContent_ScrollStopped.
        /// </summary>
        SlideAnimation animation;

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // Runs only on the first layout pass, when sizes and line counts are known.
            if (!isContentSet)
            {
                SetMaxScrollToPosition();
                if (Description.LineCount > maxLines)
                {
                    EnableContinueReadingOption();
                }
                else
                {
                    // Short text has nothing to expand, so the label is hidden and scrolling is
                    // turned off.
                    ContinueTextView.Visibility = ViewStates.Gone;
                    ScrollContent.EnableScrolling = false;
                }
                // Posted so the padding is applied after this layout pass.
                Description.Post(() =>
                {
                    Description.SetPadding(Description.PaddingLeft, GetTopDescriptionPadding(), Description.PaddingRight, Description.PaddingBottom);
                });
                isContentSet = true;
            }
            base.OnLayout(changed, l, t, r, b);
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
        }
        /// <summary>
        /// Reverses every subscription made by EnableContinueReadingOption.
        /// </summary>
        void UnsubscribeFromEvents()
        {
            ScrollContent.SetOnTouchListener(null);
            ScrollContent.Scrolled -= ScrollContent_Scrolled;
            ScrollContent.ScrollStopped -= ScrollContent_ScrollStopped;
            ContinueTextView.Click -= ContinueTextView_Click;
        }

        void EnableContinueReadingOption()
        {
            Description.Post(() =>
            {
                Description.SetMaxLines(minVisibleLines);
            });
            ScrollContent.SetOnTouchListener(this);
            ScrollContent.Scrolled += ScrollContent_Scrolled;
            ScrollContent.ScrollStopped += ScrollContent_ScrollStopped;
            ContinueTextView.Click += ContinueTextView_Click;
        }

        void ContinueTextView_Click(object sender, EventArgs e)
        {
            // Lifts the line limit so the whole text is laid out before the offset is measured.
            Description.SetMaxLines(Int32.MaxValue);
            ContinueTextView.Visibility = ViewStates.Gone;
            SetMaxScrollToPosition();
            // Makes ScrollContent_Scrolled hold the offset at maxScrollToPosition once the slide
            // passes it.
            isScrolledToUp = true;
            // Posted so the slide is built after the expanded text has been laid out.
            ScrollContent.Post(() =>
            {
                SetMaxScrollToPosition();
                var animation = new SlideAnimation(ScrollContent, maxScrollToPosition, ScrollContent.ScrollY, SlideAnimation.AxisType.Y);
                animation.Duration = fullAnimationDuration;
                animation.AnimationEnd += (animSender, animEvArgs) =>
                {
                    Gradient.Alpha = 0;
                    SetBackgroundColor(new Color(zero, zero, zero, (byte)maxBackgroundAlpha));
                };
                ScrollContent.StartAnimation(animation);
                Mvx.Resolve<IAnalyticsService>().TrackAndroidGalleryTextRead(string.Empty);
            });
        }

        /// <summary>
        /// Maps the offset onto the visuals. With maxScrollToPosition 420 and an offset of 210, the
        /// background alpha is 75 and the gradient alpha is 0.5; at 420 or more they reach 150 and
        /// 0.
        /// </summary>
        void ScrollContent_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewWithScrolledEvent scroll = sender as ScrollViewWithScrolledEvent;
            int value = e.CurrentOrigin.Vertical;
            SetMaxScrollToPosition();
            SetBackgroundColor(new Color(zero, zero, zero, (byte)System.Math.Min(((float)value / maxScrollToPosition) * maxBackgroundAlpha, maxBackgroundAlpha)));
            if (maxScrollToPosition > 0)
            {
                Gradient.Alpha = System.Math.Max(1 - (float)value / maxScrollToPosition, 0);
            }
            // Clamps overshoot after an upward snap, and undershoot after a downward release past
            // the limit.
            if (isScrolledToUp && value > maxScrollToPosition)
            {
                scroll.ScrollTo(scroll.ScrollX, (int)maxScrollToPosition);
            }
            if (isScrolledToDown && value < maxScrollToPosition)
            {
                scroll.ScrollTo(scroll.ScrollX, (int)maxScrollToPosition);
            }
        }

        void ScrollContent_ScrollStopped(object sender, EventArgs e)
        {
            // A pending slide exists only after a finger release has prepared one; its duration
            // covers the distance still to travel.
            if (animation != null)
            {
                animation.StartOffset = ScrollContent.ScrollY;
                if (isScrolledToUp)
                {
                    animation.Duration = GetAnimationDuration(maxScrollToPosition - ScrollContent.ScrollY);
                }
                else
                {
                    animation.Duration = GetAnimationDuration(ScrollContent.ScrollY);
                }

                ScrollContent.StartAnimation(animation);
                animation = null;
            }
        }

        /// <summary>
        /// Top padding that pushes the text down so only its visible lines show at the bottom,
        /// leaving room for the label when the text is long. Example: height 1000, line height 40
        /// and label height 60 give 1000 - 320 - 60 = 620.
        /// </summary>
        int GetTopDescriptionPadding()
        {
            if (Description.LineCount > minVisibleLines)
            {
                return ScrollContent.Height - Description.LineHeight * minVisibleLines - ContinueTextView.Height;
            }
            else
            {
                return ScrollContent.Height - Description.LineHeight * Description.LineCount;
            }
        }

        /// <summary>
        /// Computed only while unset, so a positive value stays fixed. It is the smaller of the
        /// hidden text height and the offset that leaves topMargin above the text. Example: 20
        /// lines of 40 px, height 1000, padding 620: visible 380, hidden 800 - 380 = 420, margin
        /// offset 1000 - 45 - 380 = 575, result 420.
        /// </summary>
        void SetMaxScrollToPosition()
        {
            if (maxScrollToPosition <= 0)
            {
                int lastLineVisibleHeight = ScrollContent.Height - GetTopDescriptionPadding();
                int maxScrollOffset = Description.LineCount * Description.LineHeight - lastLineVisibleHeight;
                int topMarginScrollOffset = ScrollContent.Height - topMargin - lastLineVisibleHeight;
                maxScrollToPosition = System.Math.Min(maxScrollOffset, topMarginScrollOffset);
            }
        }

        /// <summary>
        /// Scales fullAnimationDuration by the share of the scroll height to travel: 200 px in a
        /// 1000 px view gives 60 ms, and a distance of zero or less gives 0.
        /// </summary>
        long GetAnimationDuration(float distance)
        {
            if (distance > 0)
            {
                return (long)(fullAnimationDuration * distance / ScrollContent.Height);
            }
            return 0;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Move:
                    isScrolledToUp = false;
                    isScrolledToDown = false;
                    // A falling raw Y means the finger is moving up.
                    isToUp = previousY > e.RawY;
                    previousY = e.RawY;
                    // Any scroll while collapsed expands the text and hides the label.
                    if (ScrollContent.ScrollY > zero && ContinueTextView.Visibility != ViewStates.Gone)
                    {
                        Description.SetMaxLines(Int32.MaxValue);
                        ContinueTextView.Visibility = ViewStates.Gone;
                    }
                    SetMaxScrollToPosition();
                    break;
                case MotionEventActions.Up:
                    previousY = 0;
                    // Release is handled only while the text is expanded.
                    if (ContinueTextView.Visibility == ViewStates.Gone)
                    {
                        if (isToUp)
                        {
                            // Moving up and less than one line past maxScrollToPosition prepares a
                            // slide to that offset, which ends fully dark with the gradient
                            // hidden.
                            if (ScrollContent.ScrollY - maxScrollToPosition < Description.LineHeight)
                            {
                                bool onTouchValue = base.OnTouchEvent(e);
                                isScrolledToUp = true;
                                animation = new SlideAnimation(ScrollContent, maxScrollToPosition, -ScrollContent.ScrollY, SlideAnimation.AxisType.Y);
                                animation.AnimationEnd += (sender, animEvArgs) =>
                                {
                                    SetBackgroundColor(new Color(zero, zero, zero, (byte)maxBackgroundAlpha));
                                    Gradient.Alpha = zero;
                                };                                
                                return onTouchValue;
                            }
                        }
                        else
                        {
                            // Moving down at or past the limit holds the offset there. Otherwise a
                            // slide toward offset zero is prepared, which ends by restoring the
                            // eight-line state, the label and the clear background.
                            if (ScrollContent.ScrollY >= maxScrollToPosition)
                            {
                                isScrolledToDown = true;
                            }
                            else
                            {
                                bool onTouchValue = base.OnTouchEvent(e);
                                animation = new SlideAnimation(ScrollContent, zero, ScrollContent.ScrollY, SlideAnimation.AxisType.Y);
                                animation.AnimationEnd += (sender, animEvArgs) =>
                                {
                                    Description.SetMaxLines(minVisibleLines);
                                    ContinueTextView.Visibility = ViewStates.Visible;
                                    SetBackgroundColor(new Color(zero, zero, zero, zero));
                                    Gradient.Alpha = 1;
                                };
                                return onTouchValue;
                            }
                        }
                        break;
                    }
                    break;
            }
            return base.OnTouchEvent(e);
        }

    }
}
