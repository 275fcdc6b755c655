/*
 * Day timetable screen: a RecyclerView grid with a custom GridLayoutManager lays out events in one
 * column per location, a horizontal location header follows the grid's horizontal scroll, and a
 * tab bar picks the day. Days, CurrentDayIndex and CurrentSchedule are pushed in by bindings, and
 * OnDataReloadedCommand flows back to the view model. Each day's grid scroll position is written
 * to and read from the conference preferences store, keyed by that day's date. Switching days,
 * pausing and resuming save and restore that position. Image loading waits until layout, a day
 * click, idle scroll or a data reload.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Android.Controls;
using Events.Android.Controls.Adapters;
using Events.Services.Schedule;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using GridLayoutManager = Events.Android.Controls.GridLayoutManager;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.content_frame, true), Register("events.android.views.TimeTableView")]
    internal sealed class TimeTableView : BaseFragmentView<TimetableViewModel>, ISupportsUpdateApplyingView
    {
        private const string SavedStateRecyclerViewPosition = "NewTimeTableView#RecyclerViewPosition";
        
        private LocalBroadcastReceiver _localReceiver;

        private RecyclerView _timeTableGrid;
        private RecyclerViewScrollListener _timeTableGridScrollListener;
        private readonly GridImageLoader _imageLoader = new GridImageLoader(); 

        private HorizontalScrollView _timeTableLocationsScrollView;
        private LocationsMvxLinearLayout _timeTableLocationsLayout;

        private View _arrowLeftView;
        private View _arrowRightView;
        private View _arrowBottomView;
        private SlidingTabLayout _daysView;
        private View _bottomToolbar;

        private IReadOnlyList<DateTime> _days;
        /// <summary>
        /// -1 means no day is selected, and in that state SaveDayState and RestoreDayState skip the
        /// grid position.
        /// </summary>
        private int _currentDayIndex = -1;
        private DaySchedule _currentSchedule;
        private System.Windows.Input.ICommand _onDataReloadedCommand;

        public TimeTableView()
        {
        }

        /// <summary>
        /// Returns a column width in density-independent pixels. With more than one location, the
        /// result is 80% of the screen width capped at 300 and truncated to an int. Otherwise it is
        /// the full screen width. Example: at 1080 px and density 3, the screen is 360 dip, so two
        /// locations give min(300, 288) = 288. At 640 dip, the cap gives 300. A single location
        /// gives 360.
        /// </summary>
        public static float CalculationLocationWidthInDip(int locationCount)
        {
            var displayMetrics = Application.Context.Resources.DisplayMetrics;
            var screenWidthInDip = displayMetrics.WidthPixels / displayMetrics.Density;
            if (locationCount > 1)
            {
                var maxLocationWidgth = screenWidthInDip * 0.8f;
                var resultWidth = (int)Math.Min(300.0f, maxLocationWidgth);
                return resultWidth;
            }
            return screenWidthInDip;
        }

        public override void OnStart()
        {
            base.OnStart();

            UpdateArrowsVisibility();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Restores the scroll position of the selected day before asking the view model to
            // select a day.
            RestoreDayState(CurrentDayIndex);
            RegisterLocalReceiver();

            ViewModel?.SelectDay();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Stores the current day's position before leaving, so OnResume or a later switch back
            // can restore it.
            SaveDayState(CurrentDayIndex);
            UnregisterLocalReceiver();
        }

        /// <summary>
        /// Writes the grid layout manager's saved state under the day's date. Nothing is written
        /// for an index outside Days.
        /// </summary>
        private void SaveDayState(int dayIndex)
        {
            var day = SafeDayByIndex(dayIndex);
            if (day != null)
            {
                var layoutManager = (GridLayoutManager)_timeTableGrid.GetLayoutManager();
                layoutManager.WriteSavedState(ViewModel.Conference.PreferencesStore, day.Value);
            }
        }

        /// <summary>
        /// Reads the day's stored grid position into the layout manager, then refreshes the arrows.
        /// After the next layout pass, it also realigns the location header, because the grid's
        /// ScrollX is only reliable once laid out.
        /// </summary>
        private void RestoreDayState(int dayIndex)
        {
            var day = SafeDayByIndex(dayIndex);
            if (day != null)
            {
                var layoutManager = (GridLayoutManager)_timeTableGrid.GetLayoutManager();
                layoutManager.ReadSavedState(ViewModel.Conference.PreferencesStore, day.Value);
            }

            UpdateArrowsVisibility();
            
            _timeTableGrid.AddOnGlobalLayoutAction(v=> { UpdateLocationsView(v); });
        }

        /// <summary>
        /// Returns null for a negative or too large index. The short-circuit avoids reading Days
        /// for -1, but a non-negative index needs Days to be set.
        /// </summary>
        private DateTime? SafeDayByIndex(int dayIndex)
        {
            DateTime? day = null;
            if (dayIndex >= 0 && dayIndex < Days.Count)
            {
                day = Days[dayIndex];
            }
            return day;
        }

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            // Resets the cached fields to -1 and null, so the first CurrentDayIndex assignment
            // from the new bindings saves nothing. Otherwise the fresh, unscrolled layout manager
            // would overwrite the old day's stored position.
            DropDataState();

            var view = bindingContext.BindingInflate(Resource.Layout.view_pager_timetable, root, false);

            _timeTableLocationsScrollView = view.FindViewById<HorizontalScrollView>(Resource.Id.horizontalScrollViewLocations);
            _timeTableLocationsLayout = view.FindViewById<LocationsMvxLinearLayout>(Resource.Id.locationsLinearLayout);

            _timeTableGrid = view.FindViewById<RecyclerView>(Resource.Id.gridRecicleView);
            _timeTableGridScrollListener = new RecyclerViewScrollListener();
            _timeTableGridScrollListener.Scrolled += OnRecyclerViewScrolled;
            _timeTableGridScrollListener.ScrollStateChanged += OnRecyclerViewScrollStateChanged;

            _bottomToolbar = view.FindViewById(Resource.Id.timeTablbeBottomToolbar);
            _daysView = view.FindViewById<SlidingTabLayout>(Resource.Id.tabLayoutDays);
            _daysView.ItemClicked += OnDayClicked;

            var adapter = new GridAdapter((IMvxAndroidBindingContext)BindingContext, _imageLoader);
            var layoutManager = new GridLayoutManager()
                .SetColumnHeaderHeightInDip(40.0f)
                .SetColumnWidthInDip(CalculationLocationWidthInDip(0))
                .SetRowToDipRatio(4.0f);

            layoutManager.Layout = adapter.Layout;

            _timeTableGrid.SetAdapter(adapter);
            _timeTableGrid.SetLayoutManager(layoutManager);
            // Per view-type pool limits. SetItemViewCacheSize(0) sends views that scroll off
            // straight to these pools instead of a separate cache.
            _timeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(0, 30);
            _timeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(4, 20);
            _timeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(2, 7);
            _timeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(1, 7);
            _timeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(3, 7);
            _timeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(6, 7);
            _timeTableGrid.SetItemViewCacheSize(0);
            _timeTableGrid.AddOnScrollListener(_timeTableGridScrollListener);

            _arrowLeftView = view.FindViewById<View>(Resource.Id.gridArrowLeftView);
            _arrowRightView = view.FindViewById<View>(Resource.Id.gridArrowRigthView);
            _arrowBottomView = view.FindViewById<View>(Resource.Id.gridArrowBottomView);

            var bottomToolbar = view.FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.timeTablbeBottomToolbar);
            bottomToolbar.SetContentInsetsAbsolute(0, 0);
            

            {
                var set = this.CreateBindingSet<TimeTableView, TimetableViewModel>();

                set.Bind().For(v => v.Days).To(vm => vm.Days);
                set.Bind().For(v => v.CurrentDayIndex).To(vm => vm.CurrentDayIndex);
                set.Bind().For(v => v.CurrentSchedule).To(vm => vm.CurrentSchedule);
                // OneWayToSource hands the command created below to the view model, which can
                // execute it after reloading data.
                set.Bind().For(v => v.OnDataReloadedCommand).To(vm => vm.DataReloadedCallbackCommand).OneWayToSource();
                set.Bind(adapter).For(v => v.EventClickedCommand).To(vm => vm.EventSelectedCommand);

                set.Apply();
            }
            
            // After each layout pass, the header is realigned with the grid and pending images are
            // loaded.
            view.AddOnGlobalLayoutAction(() =>
            {
                if ((_timeTableGrid != null) && (_timeTableLocationsScrollView != null))
                {
                    UpdateLocationsView(_timeTableGrid);
                }
                _imageLoader.LoadImages();
            });

            // The view model holds this command, so it keeps only a weak reference to the
            // fragment. If the fragment has been collected, executing the command does nothing.
            var weakSelf = new WeakReference(this);
            OnDataReloadedCommand = new MvxCommand(() => {
                var target = (TimeTableView)weakSelf.Target;
                target?.OnDataReloaded();
            });


            return view;
        }

        private void OnDayClicked(object sender, SlidingTabLayout.ItemClickedEventArgs e)
        {
            // The tab position indexes the view model's Days. Stopping the grid keeps a running
            // fling from carrying over into the newly selected day.
            ViewModel.DaySelectedCommand.Execute(ViewModel.Days[e.Position]);
            _timeTableGrid?.StopScroll();
            _imageLoader.LoadImages();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Detaches every handler attached in CreateView, so the listener and tab bar no longer
            // call back into this fragment.
            _timeTableGrid.RemoveOnScrollListener(_timeTableGridScrollListener);
            _timeTableGridScrollListener.Scrolled -= OnRecyclerViewScrolled;
            _timeTableGridScrollListener.ScrollStateChanged -= OnRecyclerViewScrollStateChanged;
            _daysView.ItemClicked -= OnDayClicked;
        }

        private void DropDataState()
        {
            _days = null;
            _currentDayIndex = -1;
            _currentSchedule = null;
        }

        public IReadOnlyList<DateTime> Days
        {
            get { return _days; }
            set
            {
                _days = value;
                // The tab adapter is built from the view model, not from the assigned value.
                // Bottom padding depends on the tab bar's height, so it is applied only after the
                // bar has been laid out again.
                _daysView.Adapter = ScheduleDaysAdapter.Create(Activity, ViewModel);
                _daysView.RequestLayout();

                _daysView.AddOnGlobalLayoutAction(() => { UpdateTimeTablePaddings(); });
            }
        }

        public int CurrentDayIndex
        {
            get { return _currentDayIndex; }
            set
            {
                // Saves the position of the day being left, using the old index, before switching.
                SaveDayState(_currentDayIndex);

                _currentDayIndex = value;
                if (value >= 0)
                {
                    // Negative indexes clear the stored index without changing the tab selection.
                    _daysView.SetSelection(value);
                }

            }
        }

        public DaySchedule CurrentSchedule
        {
            get { return _currentSchedule; }
            set
            {
                // The adapter, the layout manager's layout, the column width and the header all
                // follow the new schedule before the data-changed notification. A null schedule
                // gives an empty header and full-width columns.
                _currentSchedule = value;

                var gridAdapter = (GridAdapter)_timeTableGrid.GetAdapter();
                gridAdapter.DaySchedule = value;

                var layoutManager = (GridLayoutManager)_timeTableGrid.GetLayoutManager();
                layoutManager.Layout = gridAdapter.Layout;

                var locationWidthInDip = CalculationLocationWidthInDip(value?.Locations?.Count ?? 0);
                layoutManager.SetColumnWidthInDip(locationWidthInDip);
                _timeTableLocationsLayout.LocationWidthInDip = locationWidthInDip;

                _timeTableLocationsLayout.ItemsSource = value?.Locations ?? new List<LocationViewModel>();

                gridAdapter.NotifyDataSetChanged();

                // Snapping and restoring the day's saved position happen only when there is an
                // actual schedule.
                if (value != null)
                {
                    var recyclerView = _timeTableGrid as SnappingRecyclerView;
                    recyclerView?.SnapToNearestColumnOnScroll();

                    RestoreDayState(CurrentDayIndex);
                }
            }
        }


        /// <summary>
        /// The setter raises OnDataReloadedCommandChanged, which is the event the binding engine
        /// watches to read this property for the one-way-to-source binding.
        /// </summary>
        public System.Windows.Input.ICommand OnDataReloadedCommand
        {
            get { return _onDataReloadedCommand; }
            set
            {
                _onDataReloadedCommand = value;
                OnDataReloadedCommandChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler OnDataReloadedCommandChanged;

        private bool IsScheduleComponent(int componentId)
        {
            return MainMenuViewModel.ScheduleComponentId == componentId;
        }

        /// <summary>
        /// The handler only unregisters the receiver, so it reacts to a single menu-click broadcast
        /// until the next OnResume registers a new one.
        /// </summary>
        private void OnMenuItemClicked(Intent intent)
        {
            UnregisterLocalReceiver();
        }

        private sealed class LocalBroadcastReceiver : BroadcastReceiver
        {
            private readonly Action<Intent> _handler;

            public LocalBroadcastReceiver(Action<Intent> handler)
            {
                _handler = handler;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                _handler(intent);
            }
        }

        /// <summary>
        /// The null check lets this run from both OnPause and the broadcast handler without
        /// unregistering twice.
        /// </summary>
        private void UnregisterLocalReceiver()
        {
            if (_localReceiver != null)
            {
                LocalBroadcastManager.GetInstance(Activity).UnregisterReceiver(_localReceiver);

                _localReceiver = null;
            }
        }

        private void RegisterLocalReceiver()
        {
            // A new receiver is created on each resume, for the "local.menuItemClicked" action
            // sent through the local broadcast manager.
            _localReceiver = new LocalBroadcastReceiver(OnMenuItemClicked);
            using (var filter = new IntentFilter("local.menuItemClicked"))
            {
                LocalBroadcastManager.GetInstance(Activity).RegisterReceiver(_localReceiver, filter);
            }
        }

        /// <summary>
        /// Invisible rather than Gone, so showing or hiding an arrow does not shift the surrounding
        /// layout.
        /// </summary>
        private void UpdateArrowsVisibility()
        {
            var layout = (GridLayoutManager)_timeTableGrid.GetLayoutManager();

            _arrowLeftView.Visibility = layout.CanScrollToLeft ? ViewStates.Visible : ViewStates.Invisible;
            _arrowRightView.Visibility = layout.CanScrollToRight ? ViewStates.Visible : ViewStates.Invisible;
            _arrowBottomView.Visibility = layout.CanScrollToBottom ? ViewStates.Visible : ViewStates.Invisible;
        }

        /// <summary>
        /// Runs on every scroll step to keep the header and the arrows in step with the grid.
        /// </summary>
        private void OnRecyclerViewScrolled(object sender, RecyclerViewScrollListener.ScrolledEventArgs args)
        {
            UpdateLocationsView((RecyclerView)sender);
            UpdateArrowsVisibility();
        }

        private void OnRecyclerViewScrollStateChanged(object sender, RecyclerViewScrollListener.ScrollStateEventArgs e)
        {
            // Images load only when scrolling stops, not while the grid is moving.
            if (e.State == RecyclerView.ScrollStateIdle)
            {
                _imageLoader.LoadImages();
            }
        }

        private void UpdateLocationsView(RecyclerView recyclerView)
        {
            var layoutManager = (GridLayoutManager)recyclerView.GetLayoutManager();
            // Copies only the grid's horizontal offset. The header never scrolls vertically.
            _timeTableLocationsScrollView.ScrollTo(layoutManager.ScrollX, 0);
        }
        
        /// <summary>
        /// With more than one day, the tab toolbar is shown, and the grid gets bottom padding equal
        /// to the tab bar height with clipping off. This lets the last rows scroll clear of the bar
        /// while content still draws beneath it. With one day or none, the toolbar is hidden and
        /// the padding removed.
        /// </summary>
        private void UpdateTimeTablePaddings()
        {
            if (ViewModel.Days.Count > 1)
            {
                _timeTableGrid.SetPadding(0, 0, 0, _daysView.Height);
                _timeTableGrid.SetClipToPadding(false);

                _bottomToolbar.Visibility = ViewStates.Visible;
            }
            else
            {
                _timeTableGrid.SetPadding(0, 0, 0, 0);
                _timeTableGrid.SetClipToPadding(true);

                _bottomToolbar.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Both updates are posted through the main-thread dispatcher, so the view work runs on the
        /// UI thread whichever thread executes the command.
        /// </summary>
        private void OnDataReloaded()
        {
            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() => { UpdateArrowsVisibility(); });
            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() => { _imageLoader.LoadImages(); });
        }
    }
}
