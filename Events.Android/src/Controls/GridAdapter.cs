/*
 * Feeds a RecyclerView with the cells of a one-day timetable grid. Assigning DaySchedule rebuilds
 * a ColumnLayout from the schedule's events, tracks, day header and advertisements, and fills
 * _content in the same order. RecyclerView then asks for the item count, view types and bindings
 * by adapter position. Each position goes through ColumnLayout.RowAtPosition to a row: the row's
 * Index picks the item in _content and its Type picks the holder. Each view type has a nested
 * holder, and setting a holder's ViewModel pushes the item's fields into its views. Clicks and
 * favorite toggles reach the adapter through a weak reference and end in EventClickedCommand or
 * the item's IsFavorite flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Domain.Entities;
using Events.Models.Schedule;
using Events.Services.Schedule;
using Events.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Color.Droid;

namespace Events.Android.Controls
{
    /// <summary>
    /// Adapter positions here are ColumnLayout rows, not plain list indices, so every lookup by
    /// position goes through _columnLayout first.
    /// </summary>
    internal class GridAdapter : RecyclerView.Adapter
    {
        private const int HeadersCount = 1;

        private DaySchedule _schedule;
        /// <summary>
        /// Starts as an empty built layout so ItemCount and position lookups work before any
        /// schedule is assigned.
        /// </summary>
        private ColumnLayout _columnLayout = new ColumnLayout.Builder().Build();
        /// <summary>
        /// Holds items in the order BuildLayout added their rows; row Index values from
        /// _columnLayout read from this list.
        /// </summary>
        private List<IScheduleEvent> _content = new List<IScheduleEvent>();

        public GridAdapter(IMvxAndroidBindingContext bindingContext, GridImageLoader imageLoader)
        {
            BindingContext = bindingContext;
            ImageLoader = imageLoader;
        }

        /// <summary>
        /// RecyclerView passes the value returned by GetItemViewType, which is the
        /// ScheduleEventType stored with the row in BuildLayout. Each type inflates its own layout
        /// through the binding context and wraps it in the matching holder; a type not listed
        /// throws ArgumentException.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var type = (ScheduleEventType) viewType;
            switch (type)
            {
                case ScheduleEventType.Regular:
                {
                    var view = BindingContext.BindingInflate(Resource.Layout.timetable_item_common, parent, false);
                    return new CommonItemHolder(this, view);
                }
                case ScheduleEventType.Filler:
                {
                    var view = BindingContext.BindingInflate(Resource.Layout.timetable_item_filler, parent, false);
                    return new FillerItemHolder(this, view);
                }
                case ScheduleEventType.TrackTitle:
                {
                    var view = BindingContext.BindingInflate(Resource.Layout.timetable_item_track_title, parent, false);
                    return new TrackTitleItemHolder(this, view);
                }
                case ScheduleEventType.TrackEvent:
                {
                    var view = BindingContext.BindingInflate(Resource.Layout.timetable_item_track, parent, false);
                    return new TrackItemHolder(this, view);
                }
                case ScheduleEventType.Day:
                {
                    var view = BindingContext.BindingInflate(Resource.Layout.timetable_item_day, parent, false);
                    return new DayItemHolder(this, view);
                }
                case ScheduleEventType.Report:
                {
                    var view = BindingContext.BindingInflate(Resource.Layout.timetable_item_report, parent, false);
                    return new ReportItemHolder(this, view);
                }
                case ScheduleEventType.Advertisement:
                {
                    var view = BindingContext.BindingInflate(Resource.Layout.timetable_item_advertisement, parent, false);
                    return new AdvertisementHolder(this, view);
                }
                default:
                    throw new ArgumentException($"View type is not supported by time table adapter: {type}");
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Maps the adapter position to its layout row, then to the item. Assigning ViewModel
            // makes the holder fill its views through OnViewModelSet. Every holder created in
            // OnCreateViewHolder derives from EventItemHolder, so the cast holds for views made by
            // this adapter.
            var itemRow = _columnLayout.RowAtPosition(position);
            var item = _content[itemRow.Index];
            var eventHolder = (EventItemHolder) holder;
            eventHolder.ViewModel = item;
        }

        public override int GetItemViewType(int position)
        {
            // Type is the (int) ScheduleEventType passed to AddRow, so it comes back to
            // OnCreateViewHolder unchanged.
            var itemRow = _columnLayout.RowAtPosition(position);
            return itemRow.Type;
        }

        /// <summary>
        /// Counts layout rows; BuildLayout adds one row per item.
        /// </summary>
        public override int ItemCount => _columnLayout.RowsCount;

        public ColumnLayout Layout => _columnLayout;

        public DaySchedule DaySchedule
        {
            get { return _schedule; }
            set
            {
                // Assigning the schedule already held skips the rebuild and the refresh.
                if (_schedule == value) return;

                _schedule = value;

                if (value != null)
                {
                    // A fresh list is needed because BuildLayout only appends to _content. The
                    // capacity covers events, tracks and one day header.
                    _content = new List<IScheduleEvent>(
                        _schedule.EventsAndVisibleTracks.Count +
                        _schedule.Tracks.Count +
                        1);
                }
                else
                {
                    _content = new List<IScheduleEvent>();
                }

                // Layout and content must be rebuilt before NotifyDataSetChanged, because the
                // refresh reads ItemCount and rows from the new _columnLayout.
                BuildLayout();
                NotifyDataSetChanged();
            }
        }


        public ICommand EventClickedCommand { get; set; }
        public IMvxAndroidBindingContext BindingContext { get; private set; }
        public GridImageLoader ImageLoader { get; private set; }

        private void OnClickViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Resolves the clicked position the same way as OnBindViewHolder. When no command is
            // set, the click does nothing.
            var itemRow = _columnLayout.RowAtPosition(position);
            var item = _content[itemRow.Index];
            EventClickedCommand?.Execute(item);
        }

        private void OnFavoriteChangeEvent(RecyclerView.ViewHolder holder, int position)
        {
            // Called from ReportItemHolder, whose items are ScheduledViewModel. It flips the flag
            // on the model itself, and the holder redraws its star afterwards.
            var itemRow = _columnLayout.RowAtPosition(position);
            var item = (ScheduledViewModel) _content[itemRow.Index];
            item.IsFavorite = !item.IsFavorite;
        }

        /// <summary>
        /// Builds a fresh layout on every call; with no schedule the layout is empty. Otherwise
        /// columns are named after locations by index. Each item then adds one row over its
        /// vertical range and spans columns X to X + Width - 1, and the item is appended to
        /// _content in step with its row.
        /// </summary>
        private void BuildLayout()
        {
            var builder = new ColumnLayout.Builder();
            if (_schedule == null)
            {
                _columnLayout = builder.Build();
                return;
            }

            for (int i = 0; i < _schedule.Locations.Count; i++)
            {
                var location = _schedule.Locations[i];
                builder.ColumnName(i, location.Title);
            }

            foreach (ScheduledViewModel e in _schedule.EventsAndVisibleTracks)
            {
                // The row runs from Y to Y + Minutes: for example, Y 540 and Minutes 45 give
                // 540..585. With X 1 and Width 2, the loop below spans columns 1 and 2.
                builder.AddRow(e.Y, e.Y + e.Minutes, (int) e.Type);
                for (int i = 0; i < e.Width; i++)
                {
                    builder.SpanColumns(e.X + i);
                }
                _content.Add(e);
            }

            foreach (NewTrackViewModel t in _schedule.Tracks)
            {
                // A track gets a fixed six-unit row at the bottom of its span: Y 600 and Minutes
                // 90 give 684..690.
                var start = t.Y + t.Minutes - 6;
                var end = start + 6;
                builder.AddRow(start, end, (int) t.Type);
                for (int i = 0; i < t.Width; i++)
                {
                    builder.SpanColumns(t.X + i);
                }
                _content.Add(t);
            }

            // The day header is optional and adds at most one row.
            if (_schedule.DayHeader != null)
            {
                DayHeader header = _schedule.DayHeader;
                var start = header.Y;
                var end = start + header.Minutes;
                builder.AddRow(start, end, (int) header.Type);
                for (int i = 0; i < header.Width; i++)
                {
                    builder.SpanColumns(header.X + i);
                }
                _content.Add(header);
            }

            foreach (AdvertisementTimetableItem item in _schedule.Advertising)
            {
                builder.AddRow(item.Y, item.Y + item.Minutes, (int) item.Type);
                // Passes all columns in one call: X 2 and Width 3 give columns 2, 3 and 4.
                builder.SpanColumns(Enumerable.Range(item.X, item.Width).ToArray());
                _content.Add(item);
            }
            _columnLayout = builder.Build();
        }


        /// <summary>
        /// Base for every holder in this adapter. It stores the bound item and calls OnViewModelSet
        /// on each assignment, so subclasses refresh their views whenever a recycled view is bound
        /// again.
        /// </summary>
        internal abstract class EventItemHolder : RecyclerView.ViewHolder
        {
            /// <summary>
            /// Weak, so a holder does not keep the adapter alive; Adapter returns null once the
            /// adapter has been collected.
            /// </summary>
            private readonly WeakReference<GridAdapter> _adapter;

            private IMvxViewModel _viewModel;

            protected EventItemHolder(GridAdapter adapter, View itemView)
                : base(itemView)
            {
                _adapter = new WeakReference<GridAdapter>(adapter);
            }

            protected virtual void OnViewModelSet()
            {
            }


            protected GridAdapter Adapter
            {
                get
                {
                    GridAdapter adapter;
                    return _adapter.TryGetTarget(out adapter) ? adapter : null;
                }
            }

            public IMvxViewModel ViewModel
            {
                get
                {
                    return _viewModel;
                }
                set
                {
                    // Runs even when the same item is assigned again, so the views are refreshed
                    // on every assignment.
                    _viewModel = value;
                    OnViewModelSet();
                }
            }
        }

        /// <summary>
        /// Adds a typed ViewModel that hides the base one. Both read and write the same field, and
        /// the getter throws InvalidCastException when the bound item is not a TViewModel.
        /// </summary>
        internal abstract class EventItemHolder<TViewModel> : EventItemHolder
            where TViewModel : IMvxViewModel
        {
            protected EventItemHolder(GridAdapter adapter, View itemView) : base(adapter, itemView) {}

            public new TViewModel ViewModel
            {
                get { return (TViewModel) base.ViewModel; }
                set { base.ViewModel = value; }
            }
        }

        private class CommonItemHolder : EventItemHolder<ScheduledViewModel>
        {
            private readonly TextView _eventTitleTextView;
            private readonly TextView _eventTimeTextView;
            private readonly TextView _eventIconTextView;

            public CommonItemHolder(GridAdapter adapter, View itemView) : base(adapter, itemView)
            {
                _eventTitleTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_title);
                _eventTimeTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_time);
                _eventIconTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_icon);
            }

            protected override void OnViewModelSet()
            {
                base.OnViewModelSet();
                _eventTitleTextView.Text = ViewModel.Title;
                _eventTimeTextView.Text = ViewModel.Time;
                _eventIconTextView.Text = ViewModel.Icon;
                // Color.ParseColor throws for a string it cannot parse. Multiply tints the
                // background drawable with the item's color.
                ItemView.Background.SetColorFilter(Color.ParseColor(ViewModel.Color), PorterDuff.Mode.Multiply);
            }
        }

        private class ReportItemHolder : EventItemHolder<ScheduledViewModel>
        {
            /// <summary>
            /// Five speaker slots; speakers beyond the fifth are not shown.
            /// </summary>
            private static readonly int[] _speakerItemResourceIds =
            {
                Resource.Id.speaker_0_root,
                Resource.Id.speaker_1_root,
                Resource.Id.speaker_2_root,
                Resource.Id.speaker_3_root,
                Resource.Id.speaker_4_root,
            };

            private readonly TextView _eventTitleTextView;
            private readonly TextView _eventTimeTextView;
            private readonly ImageView _starImageView;

            private readonly View[] _speakerItemViews;
            private readonly TextView[] _speakerNameViews;
            private readonly MvvmImageView[] _speakerImageViews;

            public ReportItemHolder(GridAdapter adapter, View itemView) : base(adapter, itemView)
            {
                _speakerItemViews = new View[_speakerItemResourceIds.Length];
                _speakerNameViews = new TextView[_speakerItemResourceIds.Length];
                _speakerImageViews = new MvvmImageView[_speakerItemResourceIds.Length];
                for (int i = 0; i < _speakerItemResourceIds.Length; i++)
                {
                    _speakerItemViews[i] = ItemView.FindViewById<View>(_speakerItemResourceIds[i]);
                    _speakerImageViews[i] = _speakerItemViews[i].FindViewById<MvvmImageView>(Resource.Id.imageview_event_picture);
                    // Placeholder shown in a slot until its thumbnail has loaded.
                    _speakerImageViews[i].DefaultImagePath = "res:default_avatar_small";
                    _speakerNameViews[i] = _speakerItemViews[i].FindViewById<TextView>(Resource.Id.text_event_partner);
                }

                _eventTitleTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_title);
                _eventTimeTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_time);
                _starImageView = itemView.FindViewById<ImageView>(Resource.Id.image_star);
                itemView.Click += OnItemViewClicked;
                itemView.LongClick += OnItemViewLongClicked;
                // The star has its own click handler, which toggles the favorite.
                _starImageView.Click += OnFavoriteChangeEvent;
            }

            protected override void OnViewModelSet()
            {
                base.OnViewModelSet();
                _eventTitleTextView.Text = ViewModel.Title;
                _eventTimeTextView.Text = ViewModel.Time;
                _starImageView.SetImageResource(FavoriteImageResourceId);
                var backColor = Color.ParseColor(ViewModel.Color);
                ItemView.Background.SetColorFilter(backColor, PorterDuff.Mode.Multiply);

                var speakers = ViewModel.Speakers;
                // Fills only min(slots, speakers) slots. With 2 speakers, slots 0 and 1 are shown
                // and slots 2 to 4 are set to Gone.
                var speakersCount = Math.Min(_speakerItemViews.Length, speakers.Count);
                for (int i = 0; i < speakersCount; i++)
                {
                    _speakerItemViews[i].Visibility = ViewStates.Visible;
                    // Clearing the URL first drops any image left from a previous binding of this
                    // recycled view, before the loader registers the new path.
                    _speakerImageViews[i].ImageUrl = null;
                    _speakerNameViews[i].Text = $"{speakers[i].FirstName} {speakers[i].LastName}";
                    Adapter.ImageLoader.RegisterImagePathInView(speakers[i].ThumbnailPath, _speakerImageViews[i]);
                }
                for (int i = speakersCount; i < _speakerItemViews.Length; i++)
                {
                    _speakerItemViews[i].Visibility = ViewStates.Gone;
                }
            }

            private void OnItemViewClicked(object sender, EventArgs e)
            {
                Adapter.OnClickViewHolder(this, AdapterPosition);
            }

            private void OnItemViewLongClicked(object sender, View.LongClickEventArgs e)
            {
                if (!e.Handled) return;
                OnFavoriteChangeEvent(sender, e);
            }

            private void OnFavoriteChangeEvent(object sender, EventArgs e)
            {
                int adapterPosition = AdapterPosition;
                // AdapterPosition is NoPosition while the holder has no current position; the tap
                // is then ignored.
                if (adapterPosition == RecyclerView.NoPosition) return;
                Adapter.OnFavoriteChangeEvent(this, adapterPosition);
                // Re-read after the toggle so the icon matches the new IsFavorite value.
                _starImageView.SetImageResource(FavoriteImageResourceId);
            }

            /// <summary>
            /// Filled star when the item is a favorite, unfilled otherwise.
            /// </summary>
            private int FavoriteImageResourceId => ViewModel.IsFavorite
                ? Resource.Drawable.icon_filled_star_grey
                : Resource.Drawable.icon_unfilled_star_grey;
        }

        private class FillerItemHolder : EventItemHolder<ScheduledViewModel>
        {
            private readonly TextView _eventTitleTextView;
            private readonly TextView _eventIconTextView;

            public FillerItemHolder(GridAdapter adapter, View itemView) : base(adapter, itemView)
            {
                _eventTitleTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_title);
                _eventIconTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_icon);
            }

            protected override void OnViewModelSet()
            {
                base.OnViewModelSet();
                _eventTitleTextView.Text = ViewModel.Title;
                _eventIconTextView.Text = ViewModel.Icon;
            }
        }

        private class TrackTitleItemHolder : EventItemHolder<ScheduledViewModel>
        {
            private readonly TextView _eventTitleTextView;

            public TrackTitleItemHolder(GridAdapter adapter, View itemView) : base(adapter, itemView)
            {
                _eventTitleTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_title);
            }

            protected override void OnViewModelSet()
            {
                base.OnViewModelSet();
                _eventTitleTextView.Text = ViewModel.Title;
                ItemView.Background.SetColorFilter(Color.ParseColor(ViewModel.Color), PorterDuff.Mode.Multiply);
            }
        }

        private class TrackItemHolder : EventItemHolder<ScheduledViewModel>
        {
            private readonly TextView _eventTitleTextView;
            private readonly TextView _eventTimeTextView;

            public TrackItemHolder(GridAdapter adapter, View itemView) : base(adapter, itemView)
            {
                _eventTitleTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_title);
                _eventTimeTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_time);
            }

            protected override void OnViewModelSet()
            {
                base.OnViewModelSet();
                _eventTitleTextView.Text = ViewModel.Title;
                _eventTimeTextView.Text = ViewModel.Time;
                var backColor = Color.ParseColor(ViewModel.Color);
                // 204/4 is integer division and gives 51, so the alpha is set to 51 out of 255
                // before the tint is applied.
                backColor.A = 204/4;
                ItemView.Background.SetColorFilter(backColor, PorterDuff.Mode.Multiply);
            }
        }

        internal class DayItemHolder : EventItemHolder<DayHeader>
        {
            private readonly TextView _eventTitleTextView;

            public DayItemHolder(GridAdapter adapter, View itemView) : base(adapter, itemView)
            {
                // Lets code that holds only the item view get back to this holder through the
                // view's Tag.
                itemView.Tag = this;
                _eventTitleTextView = itemView.FindViewById<TextView>(Resource.Id.text_event_title);
            }

            protected override void OnViewModelSet()
            {
                base.OnViewModelSet();
                _eventTitleTextView.Text = ViewModel.Title;
            }
        }

        /// <summary>
        /// Also acts as the click listener for its clickable area.
        /// </summary>
        internal sealed class AdvertisementHolder : EventItemHolder<AdvertisementTimetableItem>, View.IOnClickListener
        {
            private readonly TextView _title;
            private readonly ObservableMvxImageView _logo;
            private readonly MvxImageView _backgroundImage;
            private readonly View _clickArea;
            
            public AdvertisementHolder(GridAdapter adapter, View view) : base(adapter, view)
            {
                _title = view.FindViewById<TextView>(Resource.Id.title);
                _logo = view.FindViewById<ObservableMvxImageView>(Resource.Id.logo_image);
                _backgroundImage = view.FindViewById<MvxImageView>(Resource.Id.background);
                _clickArea = view.FindViewById(Resource.Id.clickable_area);
                _clickArea.SetOnClickListener(this);
                // The title is hidden while a new logo loads; this handler restores it once the
                // logo has loaded.
                _logo.ImageLoaded += OnLogoImageLoaded;
            }

            private void OnLogoImageLoaded(object sender, EventArgs e)
            {
                // Shows the title again if Title is non-empty.
                _title.Visibility = TitleVisibility();
            }

            private static GradientDrawable Gradient(Color start, Color end)
            {
                return new GradientDrawable(
                    GradientDrawable.Orientation.TopBottom, new[] {start.ToArgb(), end.ToArgb()});
            }

            private ViewStates TitleVisibility()
            {
                return string.IsNullOrEmpty(ViewModel.Title) ? ViewStates.Gone : ViewStates.Visible;
            }

            protected override void OnViewModelSet()
            {
                base.OnViewModelSet();

                // Logo views are touched only when the URL differs from the one already shown, so
                // binding the same advertisement again does not reload the logo.
                var logoChanged = ViewModel.LogoImageUrl != _logo.ImageUrl;
                var logoIsUrl = ViewModel.LogoImageUrl != null;
                
                // The title is hidden while a changed, non-null logo URL loads, and
                // OnLogoImageLoaded shows it again. In every other case its visibility follows
                // Title directly.
                _title.Visibility = (logoChanged && logoIsUrl) ? ViewStates.Gone : TitleVisibility();

                if (logoChanged)
                {
                    _logo.Visibility = logoIsUrl ? ViewStates.Visible : ViewStates.Gone;
                    _logo.ImageUrl = ViewModel.LogoImageUrl;
                }

                // Builds a top-to-bottom gradient from StartColor to EndColor. Disposing it after
                // SetBackground releases only the managed wrapper's handle; the view keeps the
                // Java drawable.
                using (var background = Gradient(ViewModel.StartColor.ToAndroidColor(), ViewModel.EndColor.ToAndroidColor()))
                {
                    _backgroundImage.SetBackground(background);
                }

                _backgroundImage.ImageUrl = ViewModel.BackgroundImageUrl;
                _title.Text = ViewModel.Title ?? string.Empty;
                _title.SetTextColor(ViewModel.TextColor.ToAndroidColor());

                // The selectable background is set only when ClickAllowed is true; resource 0
                // clears it.
                _clickArea.SetBackgroundResource(ViewModel.ClickAllowed() ? Resource.Drawable.mm_selectable_background_light : 0);
            }

            void View.IOnClickListener.OnClick(View v)
            {
                // Passes the click to the adapter, which runs EventClickedCommand with this item.
                Adapter.OnClickViewHolder(this, AdapterPosition);
            }
        }
    }
}
