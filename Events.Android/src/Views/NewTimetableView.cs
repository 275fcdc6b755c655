/*
 * Shows a conference timetable as a scrollable grid in a RecyclerView driven by a custom
 * GridLayoutManager, with a horizontal strip of location headers kept in line with the grid's
 * horizontal scroll. CreateView builds the grid, and SetupContent attaches a freshly built adapter
 * and layout; SetupContent runs again when a DataReloaded notification arrives. Scroll position is
 * restored from the conference preference store on resume and written back on pause. Notification
 * observers and a local broadcast receiver are paired between OnResume and OnPause. Arrow
 * indicators show which directions can still scroll, and images load after layout and whenever
 * scrolling stops.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Events.Analytics;
using Events.Android.Controls;
using Events.PlatformBridge;
using Events.Services;
using Events.Utils;
using Events.ViewModels;
using GridLayoutManager = Events.Android.Controls.GridLayoutManager;

namespace Events.Android.Views
{
    [Register("events.android.views.NewTimeTableView")]
    internal sealed class NewTimeTableView : BaseFragmentView<TimetableViewModel>
    {
        private const string SavedStateRecyclerViewPosition = "NewTimeTableView#RecyclerViewPosition";

        

        /// <summary>
        /// The same loader is passed to every adapter SetupContent creates. It is asked to load
        /// after each global layout and whenever scrolling goes idle.
        /// </summary>
        private readonly GridImageLoader _imageLoader = new GridImageLoader();

        private LocalBroadcastReceiver _localReceiver;

        private View _arrowLeftView;
        private View _arrowRightView;
        private View _arrowBottomView;

        /// <summary>
        /// Holds the cancellation source of the newest reload task, so a later reload or OnPause
        /// can stop an older one before it rebuilds the grid.
        /// </summary>
        private CancellationTokenSource _dataReloadedCancellationSource;

        public NewTimeTableView()
        {
            // ignored
        }

        private RecyclerView TimeTableGrid
        {
            get;
            set;
        }

        private RecyclerViewScrollListener TimeTableGridScrollListener
        {
            get;
            set;
        }

        private HorizontalScrollView TimeTableLocationsScrollView
        {
            get;
            set;
        }

        private LocationsMvxLinearLayout TimeTableLocationsLayout
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the width of one location column in dp. With more than one location it is 80% of
        /// the screen width capped at 300 and truncated to a whole number; otherwise, including
        /// zero locations, it is the full screen width. For example, 1080 px at density 3 gives 360
        /// dp, and 80% of that is 288. A 1600 px screen at density 2 gives 800 dp, whose 80% (640)
        /// is capped at 300.
        /// </summary>
        public static float CalculationLocationWidthInDip(int locationCount)
        {
            var context = global::Android.App.Application.Context;
            var displayMetrics = context.Resources.DisplayMetrics;
            var screenWidthDp = displayMetrics.WidthPixels /
                displayMetrics.Density;

            // calculation for multi-location cases
            if (locationCount > 1)
            {
                var widthIn80PercentOfTotalScreen = screenWidthDp * 0.8f;

                const int maxLocationsAllowedWidthInDp = 300;

                var minWidht =
                    Math.Min(maxLocationsAllowedWidthInDp, widthIn80PercentOfTotalScreen);
                var locationWidth = (int)minWidht;
                
                return locationWidth;
            }

            return screenWidthDp;
        }
        
        /// <summary>
        /// Вызывается, когда Фрагмент стал видимым пользователю; 
        /// не рекомендуется, чтобы на этом этапе устанавливались UI.
        /// </summary>
        public override void OnStart()
        {
            // Arrow visibility is set here before any scroll event has run UpdateArrowsVisibility.
            base.OnStart();
            UpdateArrowsVisibility();
        }

        public override void OnResume()
        {
            base.OnResume();
            // The saved grid position is read before observers are added, so a reload that fires
            // afterwards builds on the restored state.
            var layoutManager = (GridLayoutManager)TimeTableGrid.GetLayoutManager();
            layoutManager.ReadSavedState(ViewModel.Conference.PreferencesStore);

            Mvx.Resolve<NotificationCenter>().AddObserverForNotification(StandartNotificationsList.TempScheduleUpdatePrepared, ApplyUpdateIfDownloaded);
            // Called immediately as well, so an update prepared while the fragment was paused is
            // applied without waiting for the next notification.
            ApplyUpdateIfDownloaded();

            RegisterLocalReceiver();
            Mvx.Resolve<NotificationCenter>().AddObserverForNotification(StandartNotificationsList.DataReloaded, OnDataReloaded);
        }

        public override void OnPause()
        {
            base.OnPause();
            var layoutManager = (GridLayoutManager)TimeTableGrid.GetLayoutManager();
            // Mirrors OnResume: the position is saved, and every observer and the receiver added
            // there is removed.
            layoutManager.WriteSavedState(ViewModel.Conference.PreferencesStore);

            Mvx.Resolve<NotificationCenter>().RemoveObserver(StandartNotificationsList.DataReloaded, OnDataReloaded);
            // Cancels a pending reload so its main-thread step does not rebuild views that are no
            // longer shown.
            TryCancelOnDataReloadedAction();

            UnregisterLocalReceiver();
            Mvx.Resolve<NotificationCenter>().RemoveObserver(StandartNotificationsList.TempScheduleUpdatePrepared, ApplyUpdateIfDownloaded);
        }

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.newtimetablecontainerview, root, false);

            TimeTableLocationsScrollView = view.FindViewById<HorizontalScrollView>(Resource.Id.time_table_locations_scroller);
            TimeTableLocationsLayout = view.FindViewById<LocationsMvxLinearLayout>(Resource.Id.time_table_locations);

            TimeTableGrid = view.FindViewById<RecyclerView>(Resource.Id.time_table_multi_layout_grid);
            TimeTableGridScrollListener = new RecyclerViewScrollListener();
            TimeTableGridScrollListener.Scrolled += OnRecyclerViewScrolled;
            TimeTableGridScrollListener.ScrollStateChanged += OnRecyclerViewScrollStateChanged;

            // The layout manager must be set on the grid before SetupContent runs, because
            // SetupContent reads it back and casts it to GridLayoutManager.
            var layoutManager = new GridLayoutManager();
            layoutManager.SetColumnHeaderHeightInDip(40f);

            TimeTableGrid.SetLayoutManager(layoutManager);
            // Sets the recycle-pool limit for each adapter view-type id.
            TimeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(0, 30);
            TimeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(4, 20);
            TimeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(2, 7);
            TimeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(1, 7);
            TimeTableGrid.GetRecycledViewPool().SetMaxRecycledViews(3, 7);
            TimeTableGrid.SetItemViewCacheSize(0); // disable caching bind views
            TimeTableGrid.AddOnScrollListener(TimeTableGridScrollListener);

            _arrowLeftView = view.FindViewById<View>(Resource.Id.time_table_arrow_left);
            _arrowRightView = view.FindViewById<View>(Resource.Id.time_table_arrow_right);
            _arrowBottomView = view.FindViewById<View>(Resource.Id.time_table_arrow_bottom);

            SetupContent(bindingContext, TimeTableGrid, TimeTableLocationsLayout, _imageLoader, ViewModel);
            
            // After every global layout, the location strip is realigned with the grid and pending
            // images are loaded.
            view.AddOnGlobalLayoutAction(() =>
            {
                if (TimeTableGrid != null && TimeTableLocationsScrollView != null)
                {
                    UpdateLocationsView(TimeTableGrid);
                }
                _imageLoader.LoadImages();
            });

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Removes the listener from the grid and detaches the Scrolled handler so scroll
            // callbacks stop reaching this fragment.
            TimeTableGrid.RemoveOnScrollListener(TimeTableGridScrollListener);
            TimeTableGridScrollListener.Scrolled -= OnRecyclerViewScrolled;
        }

        private bool IsScheduleComponent(int componentId)
        {
            return MainMenuViewModel.ScheduleComponentId == componentId;
        }

        /// <summary>
        /// After the first "local.menuItemClicked" broadcast the receiver is removed, so later menu
        /// clicks go unheard until the next OnResume registers it again.
        /// </summary>
        private void OnMenuItemClicked(Intent intent)
        {
            var itemId = intent.GetIntExtra("id", 0);
            UnregisterLocalReceiver();
        }

        private void UnregisterLocalReceiver()
        {
            // The null check keeps a second call harmless, since both OnMenuItemClicked and
            // OnPause call this.
            if (_localReceiver != null)
            {
                LocalBroadcastManager.GetInstance(Activity)
                    .UnregisterReceiver(_localReceiver);
                _localReceiver = null;
            }
        }

        private void RegisterLocalReceiver()
        {
            // подписываемся на клики по меню ScheduleComponent
            _localReceiver = new LocalBroadcastReceiver(OnMenuItemClicked);
            using (var filter = new IntentFilter("local.menuItemClicked"))
            {
                LocalBroadcastManager.GetInstance(Activity)
                    .RegisterReceiver(_localReceiver, filter);
            }
        }

        /// <summary>
        /// Matches the notification handler signature and ignores its arguments.
        /// </summary>
        private void ApplyUpdateIfDownloaded(object sender, NotificationEventArgs e)
        {
            ApplyUpdateIfDownloaded();
        }

        private void ApplyUpdateIfDownloaded()
        {
            // ApplyUpdate runs on a pool thread. The continuation runs however that task ends and
            // posts the arrow refresh to the main looper, because views may only be changed on the
            // UI thread.
            Task.Run(() => Mvx.Resolve<IUpdateService>().ApplyUpdate()).ContinueWith(_ =>
            {
                using (var handler = new Handler(Looper.MainLooper))
                {
                    handler.Post(UpdateArrowsVisibility);
                }
            });
        }


        /// <summary>
        /// Static, so it works only through its parameters, which lets a reload call it again with
        /// the fragment's current views.
        /// </summary>
        private static void SetupContent(
            IMvxAndroidBindingContext bindingContext,
            RecyclerView timeTableGrid,
            LocationsMvxLinearLayout locationsLayout,
            GridImageLoader imageLoader,
            TimetableViewModel viewModel)
        {
            // BuildLayout must run before the adapter's Layout is handed to the layout manager.
            var gridAdapter = new GridAdapter(bindingContext, viewModel, imageLoader);
            gridAdapter.BuildLayout();

            // создаем новый лайаут для расписания каждый раз, так как лайоут кэиширует свойства
            var layoutManager = (GridLayoutManager)timeTableGrid.GetLayoutManager();
            layoutManager.Layout = gridAdapter.Layout;

            timeTableGrid.SetAdapter(gridAdapter);

            // lets set locations layout width equals to item width from layout.
            var locationWidthIdDip = CalculationLocationWidthInDip(viewModel.Locations.Count);
            layoutManager.SetColumnWidthInDip(locationWidthIdDip);
            locationsLayout.LocationWidthInDip = locationWidthIdDip;

            gridAdapter.NotifyDataSetChanged();

            locationsLayout.ItemsSource = viewModel.Locations;			

			if(timeTableGrid is SnappingRecyclerView)
			{
				((SnappingRecyclerView)timeTableGrid).SnapToNearestColumnOnScroll();
			}
        }

        private void UpdateArrowsVisibility()
        {
            var layoutManager = (GridLayoutManager)TimeTableGrid.GetLayoutManager();

            // Invisible rather than Gone, so the arrows keep their space and the layout does not
            // shift as they toggle.
            _arrowLeftView.Visibility = layoutManager.CanScrollToLeft
                ? ViewStates.Visible
                : ViewStates.Invisible;

            _arrowRightView.Visibility = layoutManager.CanScrollToRight
                ? ViewStates.Visible
                : ViewStates.Invisible;

            _arrowBottomView.Visibility = layoutManager.CanScrollToBottom
                ? ViewStates.Visible
                : ViewStates.Invisible;
        }

        private void OnRecyclerViewScrolled(object sender, RecyclerViewScrollListener.ScrolledEventArgs args)
        {
            // The sender is the grid. The header strip follows its horizontal offset, and the
            // arrows are re-evaluated on every scroll step.
            UpdateLocationsView((RecyclerView)sender);
            UpdateArrowsVisibility();
        }

        private void OnRecyclerViewScrollStateChanged(object sender, RecyclerViewScrollListener.ScrollStateEventArgs e)
        {
            // Images load only once scrolling stops, not during flings.
            if (e.State == RecyclerView.ScrollStateIdle)
            {
                _imageLoader.LoadImages();
            }
        }

        private void UpdateLocationsView(RecyclerView recyclerView)
        {
            var layoutManager = (GridLayoutManager)recyclerView.GetLayoutManager();
            // Only the horizontal offset is copied; the strip never scrolls vertically.
            TimeTableLocationsScrollView.ScrollTo(layoutManager.ScrollX, 0);
        }

        /// <summary>
        /// Returns whether a source existed. It cancels the source but leaves the field set.
        /// </summary>
        private bool TryCancelOnDataReloadedAction()
        {
            var src = _dataReloadedCancellationSource;
            if (src != null)
            {
                src.Cancel();
                src = null;
                return true;
            }
            else
            {
                return false;
            }
        }

        private void OnDataReloaded(object sender, NotificationEventArgs e)
        {
            TryCancelOnDataReloadedAction();

            // A token is taken for each reload, so only the newest task can reach the rebuild. A
            // task cancelled after its check below has passed still runs its main-thread step.
            var cts = new CancellationTokenSource();
            var token = cts.Token;
            _dataReloadedCancellationSource = cts;

            // The schedule is read on a pool thread so the UI is not blocked while it is being
            // recalculated.
            Task.Run(() =>
            {
                // необходимо продождаться, т.к. после очистки данных контента
                // на этом шаге заново расчитывается расписание.
                Mvx.Resolve<IScheduleCalculatorService>().Schedule.ToString();

                // прерываем выполнение, чтобы не показывать собранное раннее нерелевантное расписание
                token.ThrowIfCancellationRequested();

                // Analytics, the confirmation message and the grid rebuild run on the main thread,
                // because SetupContent touches views.
                Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
                {
                    // отправка события
                    Mvx.Resolve<IAnalyticsService>().TrackScheduleUpdatedEvent();
                    Mvx.Resolve<IAlertService>().ShowMessage(Strings.Update_dialog_message, MessageType.Confirmation);

                    SetupContent((IMvxAndroidBindingContext)BindingContext, TimeTableGrid, TimeTableLocationsLayout, _imageLoader, ViewModel);
                });
            });
        }

        /// <summary>
        /// Wraps a delegate so a method can receive local broadcasts; each received intent is
        /// passed to the handler unchanged.
        /// </summary>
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
    }
}
