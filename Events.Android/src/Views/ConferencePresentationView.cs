/*
 * Hosts the app's side navigation drawer and one content container for the panels the drawer
 * opens. OnCreate reads pixel sizes from resources, sets window flags, inflates the layout, fills
 * the injected view fields and builds the drawer's header, footer and menu adapter, which it binds
 * to the view model. OnPostCreate finishes the toolbar and drawer look and shows the time table on
 * a fresh start. Each time the menu adapter's data changes, a FooterUpdate is posted to the
 * handler; it sizes the footer's logo container to the screen height the menu leaves free. Global
 * view model events are subscribed in OnResume and unsubscribed in OnPause.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Analytics;
using Events.AppSettings;
using Events.Android.Controls;
using Events.Android.Controls.Adapters;
using Events.Android.Presentation;
using Events.Android.Services.Alert;
using Events.Android.Misc;
using Events.Android.Utils;
using Events.Components;
using Events.Services.Alert;
using Events.Services.Update;
using Events.ValuesConversion.Mvx;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using Object = Java.Lang.Object;

namespace Events.Android.Views
{
    /// <summary>
    /// ConfigurationChanges lists screen layout and orientation changes, so Android hands them to
    /// this activity instead of recreating it; the screen is also locked to portrait.
    /// </summary>
    [Activity(
        Label = "@string/apptitle",
        Icon = "@drawable/ic_launcher_nb",
        Theme = "@style/Theme.Bravodor.Conference",
        ConfigurationChanges = ConfigChanges.ScreenLayout | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustResize,
        Exported = true)]
    internal sealed class ConferencePresentationView : BaseCachingFragmentCompatActivity<MainMenuViewModel>,
        INavigationDrawerHolder,
        IClearTopActivity,
        AdapterView.IOnItemClickListener
    {
        /// <summary>
        /// Created in ConfigureNavigationDrawer, added to the menu list as its non-selectable
        /// header and footer rows, and disposed in Dispose(true).
        /// </summary>
        private InflatableMenuHeaderView _headerView;
        private SimpleInflatableView _footerView;

        /// <summary>
        /// Pixel sizes read in OnCreate and passed to every FooterUpdate. For example, a 100 px
        /// logo, an 8 px item margin and a 4 px icon margin give a full footer height of 100 + 8*2
        /// + 4*2 = 124.
        /// </summary>
        private float _fullFooterHeight;
        private float _screenHeight;
        private float _menuItemFullHeight;
        private float _menuHeaderHeight;

        [InjectView(Resource.Id.drawerLayout)]
        private DrawerLayout _navigationDrawer;
        [InjectView(Resource.Id.toolbarLayout)]
        private global::Android.Support.V7.Widget.Toolbar _toolbar;
        [InjectView(Resource.Id.navigation_menu_list)]
        private MvxListView _navigationMenuList;
        /// <summary>
        /// Its DataSetChanged event drives the footer resizing in OnListChildsModified.
        /// </summary>
        private MvxAdapterWithChangedEvent _adapter;
        [InjectView(Resource.Id.navigation_drawer)]
        private FrameLayout _drawerLayout;

        /// <summary>
        /// Created in OnCreate on the UI thread, so runnables posted to it run there and may touch
        /// views.
        /// </summary>
        private Handler _handler;

        /// <summary>
        /// The footer update last posted; it may still be pending (Completed false) or have run
        /// already.
        /// </summary>
        private FooterUpdate _currentFooterUpdate;

        public ConferencePresentationView()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            _handler = new Handler();
            _screenHeight = WindowManager.DefaultDisplay.Size().Height;
            _fullFooterHeight = Resources.GetDimension(Resource.Dimension.menu_logo_max_height) +
                Resources.GetDimension(Resource.Dimension.menu_footer_item_vert_margin) * 2 +
                    Resources.GetDimension(Resource.Dimension.menu_footer_icon_vert_margin) * 2;
            
            // Each margin is counted once here, unlike the footer height, which counts its margins
            // twice.
            _menuItemFullHeight = Resources.GetDimension(Resource.Dimension.menu_list_item_height) +
                    Resources.GetDimension(Resource.Dimension.menu_list_item_horz_margin) +
                        Resources.GetDimension(Resource.Dimension.menu_list_item_vert_margin);

            _menuHeaderHeight = Resources.GetDimension(Resource.Dimension.menu_list_header_inner_height) +
                    Resources.GetDimension(Resource.Dimension.menu_list_header_outer_height);

            // Window flags are added before base.OnCreate and SetContentView, so the window is set
            // up before the content view goes in.
            ConfigureWindowFlags();

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.navigation_drawer_layout);
            // Fills the InjectView fields from the layout just set; this must follow
            // SetContentView, and ConfigureNavigationDrawer needs these fields.
            Cheeseknife.Inject(this);

            ConfigureNavigationDrawer();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Runs on every start, not only on the first one; see CheckForUpdates for when a check
            // actually happens.
            CheckForUpdates();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Paired with the unsubscribe in OnPause, so view model events are only handled while
            // the activity is in the foreground.
            ViewModel.SubscribeGlobalEvents();
        }

        protected override void OnPause()
        {
            base.OnPause();
            ViewModel.UnsubscribeGlobalEvents();
        }

        protected override void OnDestroy()
        {
            // The drawer field is only set by injection in OnCreate, so it is null-checked before
            // the handler added in ConfigureNavigationDrawer is removed.
            if (_navigationDrawer != null)
            {
                _navigationDrawer.DrawerOpened -= OnNavigationDrawerOpened;
            }

            base.OnDestroy();
        }

        protected override IReadOnlyList<IAlertHandler> CreateAlertHandlers()
        {
            return new IAlertHandler[]
            {
                new SimpleAlertHandler(this, AlertService.Instance, new [] { AlertService.Categories.LanguageChanged })
            };
        }

        public AnalyticsDefaultParams.SideBarOpenType LastNavigationDrawerOpenedType { get; set; }

        /// <summary>
        /// Disposes the header and footer views built in ConfigureNavigationDrawer when disposing
        /// is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _headerView.Dispose();
                _footerView.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ConfigureNavigationDrawer()
        {
            _headerView = CreateHeaderView();
            _footerView = CreateFooterView();

            // The registration makes this activity's binding context current while the adapter is
            // built, so the adapter can use it to inflate and bind its item rows.
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(BindingContext))
            {
                _adapter = new TaggedMvxAdapterWithChangedEvent(this)
                {
                    ItemTemplateId = Resource.Layout.master_navigation_menu_item
                };
                // Every change to the menu items triggers a new footer size calculation.
                _adapter.DataSetChanged += OnListChildsModified;
            }

            // The header shows Logo, the footer shows Footer, and the adapter lists MenuItems. The
            // two stubs switch on Logo.LogoType: Text shows the text stub and hides the image
            // stub, Image does the opposite, and any other value hides both.
            this.CreateBindingSet<ConferencePresentationView, MainMenuViewModel>()
                .Bind(_headerView)
                    .For(v => v.DataContext)
                        .To(vm => vm.Logo)
                    .Bind(_footerView)
                    .For(v => v.DataContext)
                        .To(vm => vm.Footer)
                    .Bind(_adapter)
                        .For(a => a.ItemsSource)
                            .To(vm => vm.MenuItems)
                    .Bind(_headerView.TextStub)
                        .For(s => s.Visibility)
                            .WithConversion(new MvxValueConverterChain<ConferenceLogoType, bool>(
                                new SimpleValueConverter<ConferenceLogoType, bool>(t => t == ConferenceLogoType.Text))
                                    .Then(b => b ? ViewStates.Visible : ViewStates.Gone))
                            .To(vm => vm.Logo.LogoType)
                    .Bind(_headerView.ImageStub)
                        .For(s => s.Visibility)
                            .WithConversion(new MvxValueConverterChain<ConferenceLogoType, bool>(
                                new SimpleValueConverter<ConferenceLogoType, bool>(t => t == ConferenceLogoType.Image))
                                    .Then(b => b ? ViewStates.Visible : ViewStates.Gone))
                            .To(vm => vm.Logo.LogoType)
                    .Apply();

            // Passing false makes the header and footer non-selectable. They are added before the
            // adapter is set, as older Android versions require.
            _navigationMenuList.AddHeaderView(_headerView, null, false);
            _navigationMenuList.AddFooterView(_footerView, null, false);

            _navigationMenuList.Adapter = _adapter;
            _navigationMenuList.OnItemClickListener = this;
            _drawerLayout.BringToFront();
            _navigationDrawer.RequestLayout();
            _navigationDrawer.DrawerOpened += OnNavigationDrawerOpened;

            // The drawer background is a gradient built from the view model's ConferenceColor
            // string, parsed by Color.ParseColor.
            using (var drawable = CreateHeaderGradient(Color.ParseColor(ViewModel.ConferenceColor)))
            {
                _drawerLayout.SetBackground(drawable);
            }
        }

        /// <summary>
        /// Every panel of the drawer goes into its one panel container (Id.content, where OnBackPressed looks for
        /// the current panel), whatever container its attribute names, so a new panel replaces the one shown. A
        /// panel opened from another one (not from the menu) goes onto the back stack, so back returns to that one.
        /// </summary>
        public override bool Show(MvxViewModelRequest request, Bundle bundle, Type fragmentType, MvxFragmentAttribute fragmentAttribute)
        {
            // A request with no RequestedBy counts as not coming from the menu, so its panel also
            // goes onto the back stack.
            var fromMenu = request.RequestedBy?.AdditionalInfo == MainMenuViewModel.MenuItemRequestTag;
            return base.Show(request, bundle, fragmentType, new MvxFragmentAttribute(fragmentAttribute.ParentActivityViewModelType,
                Resource.Id.content, fragmentAttribute.AddToBackStack || !fromMenu, fragmentAttribute.IsCacheableFragment));
        }

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            // The row's position is read from the tag the adapter stores, because the list's own
            // position also counts the header row. Views without that tag give null and the click
            // is ignored.
            var posTag = (Java.Lang.Integer) view.GetTag(TaggedMvxAdapterWithChangedEvent.GetTagId());
            if (posTag != null)
            {
                var item = _adapter.GetRawItem(posTag.IntValue());

                if (ViewModel.MenuItemClick.CanExecute(item))
                {
                    ViewModel.MenuItemClick.Execute(item);
                }
            }
        }

        /// <summary>
        /// A pending update that has not run is removed from the handler, and the old one is
        /// disposed either way. A quick burst of changes therefore ends in one update, run 20 ms
        /// after the last change, which sees the final item count.
        /// </summary>
        private void OnListChildsModified(object sender, EventArgs e)
        {
            if (_currentFooterUpdate != null)
            {
                if (!_currentFooterUpdate.Completed)
                {
                    _handler.RemoveCallbacks(_currentFooterUpdate);
                }

                _currentFooterUpdate.Dispose();
                _currentFooterUpdate = null;
            }

            _currentFooterUpdate = new FooterUpdate(_navigationMenuList, _screenHeight, _footerView,
                _fullFooterHeight, _menuHeaderHeight, _menuItemFullHeight);

            _handler.PostDelayed(_currentFooterUpdate, 20);
        }

        private void OnNavigationDrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs e)
        {
            // Hides the soft keyboard from the content root when the drawer opens. It then reports
            // how the drawer was opened and resets that type to None, so a later open is not
            // reported with a stale type.
            _navigationDrawer.RequestLayout();
            KeyboardUtils.HideKeyboard(FindViewById(global::Android.Resource.Id.Content));

            Mvx.Resolve<IAnalyticsService>().TrackSideBarOpened(LastNavigationDrawerOpenedType);

            LastNavigationDrawerOpenedType = AnalyticsDefaultParams.SideBarOpenType.None;
        }

        private InflatableMenuHeaderView CreateHeaderView()
        {
            // The header is inflated with Logo as its first data context, before the binding set
            // replaces it.
            return new InflatableMenuHeaderView(this, this, ViewModel.Logo).Inflate(
                Resource.Layout.navigation_drawer_header);
        }

        private SimpleInflatableView CreateFooterView()
        {
            var view = new SimpleInflatableView(this, this, ViewModel.Footer).Inflate(
                Resource.Layout.navigation_drawer_footer);

            // The footer image is limited to footer_icon_max_size in height and
            // menu_logo_max_height in width.
            var imageView = view.FindViewById<ImageView>(Resource.Id.footerImage);
            imageView.SetMaxHeight(Resources.GetDimensionPixelSize(Resource.Dimension.footer_icon_max_size));
            imageView.SetMaxWidth(Resources.GetDimensionPixelSize(Resource.Dimension.menu_logo_max_height));

            return view;
        }

        private Drawable CreateHeaderGradient(Color baseColor)
        {
            // With Orientation.BottomTop, the first color in the array is drawn at the bottom edge
            // and the second at the top. The top variable, a 0.2 Blur of the base color, therefore
            // sits at the bottom, and its Blend sits at the top.
            var top = ColorUtils.Blur(baseColor, 0.2f);
            var bottom = ColorUtils.Blend(top);

            var colors = new[]
            {
                top.ToArgb(),
                bottom.ToArgb()
            };

            var drawable = new GradientDrawable(GradientDrawable.Orientation.BottomTop, colors);
            return drawable;
        }

        private void ConfigureWindowFlags()
        {
            // API 21 and later: the window draws the system bar backgrounds and is laid out over
            // the whole screen, including the status bar area.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.AddFlags(WindowManagerFlags.LayoutInScreen);
            }
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            // The toolbar is registered as the support action bar, but the bar is hidden right
            // away.
            SetSupportActionBar(_toolbar);
            SupportActionBar.Hide();

            _navigationDrawer.SetDrawerShadow(Resource.Drawable.nav_drawer_shadow, GravityCompat.Start);

            if ((int)Build.VERSION.SdkInt >= 21)
            {
                // The drawer is lifted 30 px above the content. A negative top margin equal to the
                // system status_bar_height pulls it up under the status bar. If that resource is
                // not found (id 0), the margin stays as it is.
                _drawerLayout.Elevation = 30;

                var layoutParams = _drawerLayout.LayoutParameters as ViewGroup.MarginLayoutParams;
                int resourceId = Resources.GetIdentifier("status_bar_height", "dimen", "android");

                if (resourceId > 0)
                {
                    layoutParams.TopMargin = -Resources.GetDimensionPixelSize(resourceId);
                }

                _drawerLayout.LayoutParameters = layoutParams;
            }

            // Only a fresh start has no saved state, so the time table is opened once; after
            // recreation the shown panel is restored instead.
            if (savedInstanceState == null)
            {
                ViewModel.ShowTimeTable();
            }
        }

        /// <summary>
        /// Checks only while a conference is open. The async check is started and not awaited.
        /// </summary>
        private static void CheckForUpdates()
        {
            var conferenceManager = Mvx.Resolve<IConferenceManager>();
            var updateService = Mvx.Resolve<IUpdateService>();
            if (conferenceManager.IsConferenceOpened)
            {
                updateService.CheckForUpdatesAsync();
            }
        }

        public void OpenNavigationDrawer()
        {
            _navigationDrawer.OpenDrawer(_drawerLayout);
        }

        /// <summary>
        /// If the drawer is open, it is locked closed while it animates, so it cannot be dragged
        /// open again before the action runs. The closed handler removes itself, runs the action
        /// and unlocks the drawer. If the drawer is already closed, the action runs at once. In
        /// both cases a null action is skipped.
        /// </summary>
        public void CloseNavigationDrawer(Action action)
        {
            if (_navigationDrawer.IsDrawerOpen(_drawerLayout))
            {
                EventHandler<DrawerLayout.DrawerClosedEventArgs> closedHandler = null;
                closedHandler = (sender, e) =>
                    {
                        _navigationDrawer.DrawerClosed -= closedHandler;
                        action?.Invoke();
                        _navigationDrawer.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
                    };

                _navigationDrawer.DrawerClosed += closedHandler;
                _navigationDrawer.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
                _navigationDrawer.CloseDrawer(_drawerLayout);
            }
            else
            {
                action?.Invoke();
            }
        }

        /// <summary>
        /// A runnable that sets the footer logo container's height to the screen space that the
        /// header, the menu rows and the footer leave free.
        /// </summary>
        private class FooterUpdate : Object, Java.Lang.IRunnable
        {
            /// <summary>
            /// Computed once for all instances: 15 dp for the Conference application kind and 5 dp
            /// otherwise, converted to pixels with the application's display metrics.
            /// </summary>
            private static readonly float _additionalFooterDelta = TypedValue.ApplyDimension(
                ComplexUnitType.Dip, AppEnvironment.ApplicationKind == ApplicationKind.Conference ? 15 : 5,
                    global::Android.App.Application.Context.Resources.DisplayMetrics);

            private readonly MvxListView _navigationMenuList;
            private readonly float _screenHeight;
            private readonly View _footerView;
            private readonly float _footerHeight;
            private readonly float _menuItemFullHeight;
            private readonly float _menuHeaderHeight;

            public FooterUpdate(MvxListView navigationMenuList, float screenHeight, View footerView,
                float footerHeight, float headerHeight, float menuItemFullHeight)
            {
                _navigationMenuList = navigationMenuList;
                _screenHeight = screenHeight;
                _footerHeight = footerHeight;
                _footerView = footerView;
                _menuItemFullHeight = menuItemFullHeight;
                _menuHeaderHeight = headerHeight;
            }

            /// <summary>
            /// Set at the end of Run even when the list is null or empty; OnListChildsModified
            /// reads it to decide whether a handler callback is still pending.
            /// </summary>
            public bool Completed
            {
                get;
                private set;
            }

            public void Run()
            {
                // A null list gives a null Count, the comparison is false, and no layout change is
                // made.
                if (_navigationMenuList?.Count > 0)
                {
                    int itemCount = _navigationMenuList.Count - 2; // -2: App footer and list header are already included in the list

                    // Example: 8 rows give 6 items; a 200 px header and 60 px items give 560. With
                    // a 1920 px screen, a 124 px footer and a 40 px delta, the result is 1920 -
                    // 560 - 124 - 40 = 1196.
                    float menuItemsListHeight = _menuHeaderHeight + itemCount * _menuItemFullHeight;
                    float bottomMargin = _screenHeight - menuItemsListHeight - _footerHeight - _additionalFooterDelta;

                    // The result is used as the logo container's height, with its parameters
                    // replaced by new LinearLayout parameters. When the menu leaves no free space,
                    // the height drops to 1 px instead of zero or a negative value.
                    _footerView.FindViewById(Resource.Id.logoContainer).LayoutParameters =
                        new LinearLayout.LayoutParams(
                            ViewGroup.LayoutParams.MatchParent, bottomMargin > 0 ? (int)bottomMargin : 1);
                }

                Completed = true;
            }
        }
    }
}
