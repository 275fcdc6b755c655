/*
 * Supplies one cell per schedule day for a list-style view. Create chooses a full layout when
 * every day fits at the maximum column width, and a collapsed one otherwise. Each subclass
 * supplies only its layout and its date formats. GetView styles a cell only when it first creates
 * it. The selected state uses the current conference colour: a filled oval behind the date, and
 * the colour on the day name. On every call, GetView rewrites both texts from the day at that
 * position.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Views;
using Android.Widget;
using Events.ViewModels;
using MvvmCross.Platform;

namespace Events.Android.Controls.Adapters
{
    internal abstract class ScheduleDaysAdapter : BaseAdapter
    {
        private readonly Context _context;
        /// <summary>
        /// Days are copied once at construction, so later changes to the view model's Days do not
        /// reach an existing adapter.
        /// </summary>
        private readonly List<DateTime> _items = new List<DateTime>();

        /// <summary>
        /// Private, so only the nested subclasses can derive from it and Create is the only way to
        /// get an instance.
        /// </summary>
        private ScheduleDaysAdapter(Context context, TimetableViewModel viewModel)
        {
            _context = context;
            _items.AddRange(viewModel.Days);
        }

        public static ScheduleDaysAdapter Create(Context context, TimetableViewModel viewModel)
        {
            // For example, a 200px column with 5 days needs 1000px. A 1080px screen is wider, so
            // the default adapter is chosen; 7 days need 1400px and get the collapsed adapter.
            // Equal widths also collapse.
            float itemWidth = context.Resources.GetDimensionPixelSize(Resource.Dimension.max_schedule_days_column_width);

            if (context.Resources.DisplayMetrics.WidthPixels > itemWidth * viewModel.Days.Count)
            {
                return new DefaultAdapter(context, viewModel);
            }
            else
            {
                return new CollapsedAdapter(context, viewModel);
            }
        }

        private sealed class CollapsedAdapter : ScheduleDaysAdapter
        {
            public CollapsedAdapter(Context context, TimetableViewModel viewModel)
                : base(context, viewModel)
            {

            }

            protected override string DayOfMonthFormat => "dd";

            /// <summary>
            /// "ddd" gives the abbreviated day name in the current culture, for narrow columns.
            /// </summary>
            protected override string DayOfWeekFormat => "ddd";

            protected override View InflateView(LayoutInflater inflater)
            {
                return inflater.Inflate(Resource.Layout.item_schedule_day_collapsed, null, false);
            }

            public override bool Collapsed
            {
                get { return true; }
            }
        }

        private sealed class DefaultAdapter : ScheduleDaysAdapter
        {
            public DefaultAdapter(Context context, TimetableViewModel viewModel)
                : base(context, viewModel)
            {

            }

            protected override string DayOfMonthFormat => "dd";

            /// <summary>
            /// "dddd" gives the full day name in the current culture.
            /// </summary>
            protected override string DayOfWeekFormat => "dddd";

            protected override View InflateView(LayoutInflater inflater)
            {
                return inflater.Inflate(Resource.Layout.item_schedule_day, null, false);
            }

            public override bool Collapsed
            {
                get { return false; }
            }
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Every position yields null; the days are only reachable through the text GetView
            // renders.
            return null;
        }

        public override long GetItemId(int position)
        {
            // The position doubles as the item id, so ids are not stable if the day list changes.
            return position;
        }

        protected abstract View InflateView(LayoutInflater inflater);

        protected abstract string DayOfMonthFormat { get; }
        protected abstract string DayOfWeekFormat { get; }
        public abstract bool Collapsed { get; }

        /// <summary>
        /// Order matters: the first state set that matches wins, and the empty set matches any
        /// state, so it must come last as the fallback.
        /// </summary>
        private static int[][] DayOfWeekColorStates()
        {
            return new int[][]
                {
                    new int[] { global::Android.Resource.Attribute.StateSelected },
                    new int[] {}
                };
        }

        /// <summary>
        /// The colours pair by index with DayOfWeekColorStates: the conference colour when
        /// selected, the canvas colour otherwise.
        /// </summary>
        private static int[] DayOfWeekColors(Color conferenceColor)
        {
            return new int[]
                {
                    conferenceColor.ToArgb(),
                    Application.Context.Resources.GetColor(Resource.Color.canvas).ToArgb()
                };
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                // Inflation and styling happen only for a new cell; a recycled cell keeps the
                // styling it was given when first created.
                convertView = InflateView(_context.GetSystemService("layout_inflater") as LayoutInflater);

                // ParseColor throws if the conference colour string is not a recognised colour
                // format.
                Color conferenceColor = Color.ParseColor(Mvx.Resolve<IConferenceManager>().CurrentConference.Settings.ConferenceColor);

                using (OvalShape shape = new OvalShape())
                using (ShapeDrawable drawable = new ShapeDrawable(shape))
                using (StateListDrawable stateList = new StateListDrawable())
                {
                    drawable.Paint.Color = conferenceColor;
                    // Only the selected state has a drawable, so an unselected date gets no
                    // background.
                    stateList.AddState(new[] { global::Android.Resource.Attribute.StateSelected }, drawable);
                    convertView.FindViewById<TextView>(Resource.Id.item_schedule_day_date).SetBackground(stateList);
                }

                using (ColorStateList stateList = new ColorStateList(DayOfWeekColorStates(), DayOfWeekColors(conferenceColor)))
                {
                    convertView.FindViewById<TextView>(Resource.Id.item_schedule_day_name).SetTextColor(stateList);
                }
            }

            // Texts are set on every call because a recycled cell may last have shown another
            // position.
            convertView.FindViewById<TextView>(Resource.Id.item_schedule_day_date).Text = _items[position].ToString(DayOfMonthFormat);
            convertView.FindViewById<TextView>(Resource.Id.item_schedule_day_name).Text = _items[position].ToString(DayOfWeekFormat);

            return convertView;
        }
    }
}
