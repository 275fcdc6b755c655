/*
 * Locks a timetable drag to a single axis. Process is fed every touch event, and the first Down or
 * Move records the start point and passes through unchanged. Later events are pinned to the start
 * point until the finger has moved TresholdPX. At that moment the ratio of vertical to horizontal
 * travel, checked against DeviceVerticalScrollFactor, picks Vertical or Horizontal, and from then
 * on the other coordinate is held at its start value. Up, Cancel or Reset returns to the idle
 * state, and the same event object is changed in place and returned.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget.Helper;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls.TimeTableGrid
{
    /// <summary>
    /// Incapsulates all logic about timetable swipes
    /// </summary>
    sealed class TimetableScrollStateMachine
    {
        /// <summary>
        /// Screen-dependent limits, each worked out once on first use from the display metrics
        /// captured at construction.
        /// </summary>
        sealed class Configuration
        {
            const float TresholdDp = 20;
            const float VerticalScrollFactorMultiplier = 1.6f; // magic lower bound that we should reach to start vertical swipes 

            private readonly DisplayMetrics _metrics;
 
            readonly Lazy<float> _tresholdPXValue;
            readonly Lazy<float> _deviceVerticalScrollFactor;

            public Configuration(DisplayMetrics metrics)
            {
                _metrics = metrics;
                // Converts 20 dp to pixels with the metrics' density; at density 2 this is 40 px.
                _tresholdPXValue = new Lazy<float>(() => TypedValue.ApplyDimension(ComplexUnitType.Dip, TresholdDp, _metrics));
                // For a 1080 by 1920 screen this is 1920 / 1080 / 1.6, about 1.11, so a drag
                // counts as vertical once its vertical travel is at least about 1.11 times its
                // horizontal travel.
                _deviceVerticalScrollFactor = new Lazy<float>(() => (float)_metrics.HeightPixels / _metrics.WidthPixels / VerticalScrollFactorMultiplier);
            }

            public float TresholdPX { get { return _tresholdPXValue.Value; } }
            public float DeviceVerticalScrollFactor { get { return _deviceVerticalScrollFactor.Value; } }
        }

        public enum MoveDirection
        {
            None,
            Vertical,
            Horizontal
        }

        private readonly Configuration _config;
        /// <summary>
        /// True between the first Down or Move and the next Up or Cancel; while false, the next
        /// Down or Move becomes the new start point.
        /// </summary>
        private bool _moving;

        private float _startX;
        private float _startY;
        
        public TimetableScrollStateMachine(Context context)
        {
            _config = new Configuration(context.Resources.DisplayMetrics);
        }

        public MoveDirection Direction
        {
            get; private set;
        }

        /// <summary>
        /// Other actions, such as extra pointers going down or up, pass through untouched.
        /// </summary>
        public MotionEvent Process(MotionEvent evt)
        {
            switch (evt.Action)
            {
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    StopMoving();
                    break;
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                    if (!_moving)
                    {
                        StartMoving(evt);
                    }
                    else
                    {
                        float fixedX, fixedY;

                        switch (Direction)
                        {
                            case MoveDirection.Vertical:
                                fixedX = _startX;
                                fixedY = evt.GetY();
                                break;
                            case MoveDirection.Horizontal:
                                fixedX = evt.GetX();
                                fixedY = _startY;
                                break;
                            // No direction yet, so the view sees no movement until the threshold
                            // is reached. The event that crosses it is still pinned to the start
                            // point, and only later events move along the chosen axis.
                            default:
                                fixedX = _startX;
                                fixedY = _startY;
 
                                if (VectorLength(evt) >= _config.TresholdPX)
                                {
                                    if (VectorVerticalScrollFactor(evt) >= _config.DeviceVerticalScrollFactor)
                                        Direction = MoveDirection.Vertical;
                                    else
                                        Direction = MoveDirection.Horizontal;
                                }
                                break;
                        }

                        evt.SetLocation(fixedX, fixedY);
                    }
                    break;
            }

            return evt;
        }

        /// <summary>
        /// Only called once VectorLength has reached the threshold, so the two differences are not
        /// both zero. A purely vertical drag divides by zero, which yields positive infinity and so
        /// picks Vertical.
        /// </summary>
        float VectorVerticalScrollFactor(MotionEvent evt)
        {
            return (float) Math.Abs(_startY - evt.GetY())/Math.Abs(_startX - evt.GetX());
        }

        float VectorLength(MotionEvent evt)
        {
            return (float)(Math.Sqrt(Math.Pow(Math.Abs(_startX - evt.GetX()), 2) + Math.Pow(Math.Abs(_startY - evt.GetY()), 2)));
        }

        void StopMoving()
        {
            _moving = false;
            Direction = MoveDirection.None;
        }

        void StartMoving(MotionEvent evt)
        {
            _moving = true;
            _startX = evt.GetX();
            _startY = evt.GetY();
        }

        /// <summary>
        /// Unlike StopMoving, this also clears the stored start point.
        /// </summary>
        public void Reset()
        {
            _moving = false;
            _startX = 0;
            _startY = 0;
            Direction = MoveDirection.None;
        }
    }
}
