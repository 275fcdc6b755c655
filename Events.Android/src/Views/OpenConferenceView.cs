/*
 * Full-screen activity shown while a conference opens, with a header that collapses as the content
 * scrolls. Scrolling fades the logo and title out and fades the toolbar background and title in.
 * It also fades in a toolbar shadow near the end of the collapse and moves the background at half
 * the scroll speed. When a touch or fling ends with the header only partly collapsed, the view
 * smoothly scrolls it fully collapsed or fully expanded, depending on the last direction. Scroll,
 * touch and loading callbacks are attached in OnResume and removed in OnPause. The activity
 * finishes when the view model reports that loading is complete, and back or up cancels loading.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Android.Controls;
using Events.Android.Utils;
using Math = System.Math;
using Space = Android.Widget.Space;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using ViewGroup = Android.Views.ViewGroup;

namespace Events.Android.Views
{
    [Activity(Label = "@string/apptitle", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Bravodor.FullScreen")]
    internal class OpenConferenceView : BaseAppCompatActivity<Events.ViewModels.OpenConferenceViewModel>, IObservableScrollViewCallbacks, IOnInterceptTouchCallbacks
    {
        /// <summary>
        /// With the default factor this interpolator returns t squared, so every fade is
        /// non-linear; for example, an input of 0.5 gives 0.25.
        /// </summary>
        private static readonly AccelerateInterpolator _interporlator = new AccelerateInterpolator();

        /// <summary>
        /// Extra top offset for the status bar, which only exists from Lollipop on, where OnCreate
        /// lets the window draw behind it. It is 0 on older versions or when the dimension is not
        /// found, and it is computed once on first use.
        /// </summary>
        private readonly Lazy<int> _additionalStatusBarHeight = new Lazy<int>(() =>
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                return 0;
            }

            var retVal = 0;
            int resourceId = global::Android.App.Application.Context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                retVal = global::Android.App.Application.Context.Resources.GetDimensionPixelSize(resourceId);
            }

            return retVal;
        });

        /// <summary>
        /// These fields are filled by Cheeseknife.Inject in OnCreate and cleared by Reset in
        /// OnDestroy.
        /// </summary>
        [InjectView(Resource.Id.scrollview)]
        private ObservableScrollViewWithFling _scrollView;

        [InjectView(Resource.Id.title)]
        private TextView _title;

        [InjectView(Resource.Id.toolbar)]
        private Toolbar _toolbar;

        [InjectView(Resource.Id.icon)]
        private ImageView _icon;

        [InjectView(Resource.Id.background)]
        private View _background;

        [InjectView(Resource.Id.titleLayout)]
        private LinearLayout _titleLayout;

        [InjectView(Resource.Id.toolbarShadow)]
        private View _toolbarShadow;

        [InjectView(Resource.Id.progress)]
        private ProgressBar _progressView;

        [InjectView(Resource.Id.descriptionSpace)]
        private Space _descriptionSpace;

        [InjectView(Resource.Id.details)]
        private View _detailsView;

        [InjectView(Resource.Id.description)]
        private TextView _descriptionView;

        /// <summary>
        /// Full header height in pixels, read from the toolbar_height_with_logo dimension.
        /// </summary>
        private int _imageHeight;
        /// <summary>
        /// -1 means no scroll event has been seen yet, so the first direction defaults to Up.
        /// </summary>
        private int _previousScrolPos = -1;
        private int _toolbarHeight;
        private Color _toolbarColor;
        /// <summary>
        /// Scroll distance over which the header collapses; it is set in OnGlobalLayout once the
        /// toolbar height is known.
        /// </summary>
        private int _headerHeight;
        private int _toolbarShadowHeight;
        /// <summary>
        /// True when the header is fully expanded (scrollY 0) or fully collapsed, the only
        /// positions where no snap is started.
        /// </summary>
        private bool _headerIsInFixedState;
        /// <summary>
        /// Set while a snap SmoothScrollTo is running, so that no second snap starts on top of it.
        /// </summary>
        private bool _isAutoScrollingNow;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Lays content out under the status bar; this is why the toolbar gets top padding and
            // the header math subtracts the status bar height.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.AddFlags(WindowManagerFlags.LayoutInScreen);
                Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.LayoutStable | SystemUiFlags.LayoutFullscreen);
            }

            SetContentView(Resource.Layout.OpenConferenceView);
            // Must follow SetContentView, since injection looks views up in the inflated layout.
            Com.Lilarcor.Cheeseknife.Cheeseknife.Inject(this);
            _toolbarShadowHeight = Resources.GetDimensionPixelSize(Resource.Dimension.toolbar_height_shadow_height);
            _imageHeight = Resources.GetDimensionPixelSize(Resource.Dimension.toolbar_height_with_logo);

            _progressView.IndeterminateDrawable.SetColorFilter(Resources.GetColor(Resource.Color.activeColor), PorterDuff.Mode.SrcIn);
            _descriptionView.MovementMethod = LinkMovementMethod.Instance;

            // ConfigureToolbarView must run before the global layout callback fires, because
            // OnGlobalLayout reads _toolbarHeight, which that method sets.
            SetupBackgroundGradient();
            ConfigureToolbarView();
            ConfigureScrollView();
        }

        protected override void OnDestroy()
        {
            Com.Lilarcor.Cheeseknife.Cheeseknife.Reset(this);
            base.OnDestroy();
        }

        private void SetupBackgroundGradient()
        {
            // The gradient runs left to right, from the conference color after ColorUtils.Blur at
            // 0.2 to the ColorUtils.Blend_Deprecated result of that color.
            var color = ColorUtils.Blur(global::Android.Graphics.Color.ParseColor(ViewModel.ConferenceColorHexString), 0.2f);
            var backgroundColorStart = color.ToArgb();
            var backgroundColorEnd = ColorUtils.Blend_Deprecated(color).ToArgb();

            using (var backgroundDrawable = new GradientDrawable(GradientDrawable.Orientation.LeftRight, new[] { backgroundColorStart, backgroundColorEnd }))
            {
                _background.SetBackground(backgroundDrawable);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Each handler added here is removed in OnPause, so repeated resume/pause cycles never
            // stack duplicate subscriptions.
            ViewModel.LoadingCompleted += OnConferenceLoadingCompleted;
            _scrollView.SetScrollViewCallbacks(this);
            _scrollView.SetInterceptTouchCallbacks(this);
            _scrollView.FlingChanged += OnFlingChanged;
        }

        protected override void OnPause()
        {
            base.OnPause();

            ViewModel.LoadingCompleted -= OnConferenceLoadingCompleted;
            _scrollView.SetScrollViewCallbacks(null);
            _scrollView.SetInterceptTouchCallbacks(null);
            _scrollView.FlingChanged -= OnFlingChanged;
        }

        private void ConfigureScrollView()
        {
            _scrollView.OverScrollMode = OverScrollMode.Never;

            // OnGlobalLayout is hooked to the title view so the heights it reads come from a
            // finished layout pass.
            _title.AddOnGlobalLayoutAction(OnGlobalLayout);
        }

        private void OnConferenceLoadingCompleted(object sender, EventArgs e)
        {
            // Loading is done in the view model, so this screen simply closes itself.
            Finish();
        }

        private void OnFlingChanged(object sender, ObservableScrollViewWithFling.FlingChangedEventArgs e)
        {
            // A fling that stops midway is snapped using the scroll view's last recorded
            // direction.
            if (e.Stopped && !_headerIsInFixedState)
            {
                AutoCompleteScrolling(_scrollView.GetLastScrollState(), "OnScrollViewFlingStopped");
            }
        }

        private void OnGlobalLayout()
        {
            // Example: a 200 px header, a 56 px toolbar and a 24 px status bar give 120 px of
            // scroll to collapse the header down to the toolbar.
            _headerHeight = _imageHeight - _toolbarHeight - _additionalStatusBarHeight.Value;

            // Only when the content can scroll down, the spacer is sized so that the area below
            // the details equals the visible scroll height minus toolbar and top inset. Example:
            // 1000 − 300 − 56 − 24 = 620 px; a result of zero or less leaves the spacer unchanged.
            if (_scrollView.CanScrollVertically(1))
            {
                int topInset;
                using (var rootViewVisibleFrame = new Rect())
                {
                    Window.DecorView.GetWindowVisibleDisplayFrame(rootViewVisibleFrame);
                    // The visible frame's top is counted only from Lollipop on, where content is
                    // drawn under the status bar.
                    topInset = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop ? rootViewVisibleFrame.Top : 0;
                }

                var maxDescriptionHeight = _scrollView.Height - _detailsView.Height - _toolbarHeight - topInset;

                if (maxDescriptionHeight > 0)
                {
                    var layoutParams = _descriptionSpace.LayoutParameters;
                    layoutParams.Height = maxDescriptionHeight;

                    _descriptionSpace.LayoutParameters = layoutParams;
                }
            }

            // Applies the fully expanded alpha values once the sizes are known.
            OnScroll(0);
        }

        private void ConfigureToolbarView()
        {
            _toolbarColor = Color.ParseColor(ViewModel.ConferenceColorHexString);

            SetSupportActionBar(_toolbar);
            _toolbar.SetBackgroundColor(_toolbarColor);
            _toolbar.SetTitleTextColor((int)Color.White);
            // Pushes toolbar content below the status bar that is drawn over it; on older versions
            // the padding is 0.
            _toolbar.SetPadding(0, _additionalStatusBarHeight.Value, 0, 0);

            using (var styledAttributes = new TypedValue())
            {
                // The toolbar height comes from the theme's actionBarSize, converted from a
                // complex dimension to pixels for the current display.
                Theme.ResolveAttribute(Resource.Attribute.actionBarSize, styledAttributes, true);
                _toolbarHeight = TypedValue.ComplexToDimensionPixelSize(styledAttributes.Data, Resources.DisplayMetrics);
            }

            using (var drawable = Resources.GetDrawable(Resource.Drawable.abc_ic_ab_back_mtrl_am_alpha))
            {
                drawable.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);
                _toolbar.NavigationIcon = drawable;
            }

            SupportActionBar.Title = ViewModel.Title;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The toolbar's up arrow acts like back, so it also cancels loading.
                case global::Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // The base call runs first, then loading is cancelled in the view model.
            base.OnBackPressed();
            ViewModel.CancelLoading();
        }

        void IObservableScrollViewCallbacks.OnScrollChanged(int scrollY, bool firstScroll, bool dragging)
        {
            // Recomputed on every scroll; for example, with a 120 px header both 0 and 130 count
            // as fixed, while 60 does not.
            _headerIsInFixedState = scrollY == 0 || scrollY >= _headerHeight;
            ScrollState scrollState;
            if (_previousScrolPos >= 0)
            {
                // Increasing scrollY means Up, toward collapsing. An unchanged position (70 → 70)
                // counts as Down because the test is strictly greater than 0.
                scrollState = scrollY - _previousScrolPos > 0 ? ScrollState.Up : ScrollState.Down;
            }
            else
            {
                scrollState = ScrollState.Up;
            }

            _previousScrolPos = scrollY;

            // A running snap is treated as finished once it reaches a fixed state or the user
            // starts dragging, which allows the next snap.
            if (_isAutoScrollingNow)
            {
                if (_headerIsInFixedState || dragging)
                {
                    _isAutoScrollingNow = false;
                }
            }

            OnScroll(scrollY);

            // Snapping starts only when no finger is down, the header is between states and no
            // fling is in progress.
            if (!dragging && !_headerIsInFixedState && !_scrollView.IsFling)
            {
                AutoCompleteScrolling(scrollState, "OnScrollChanged");
            }

        }

        /// <summary>
        /// pos is clamped to [0, _imageHeight]. normalizedPos goes from 1 at the top to 0 at full
        /// collapse; for example, with a max of 120 and pos 60 it is 0.5. Squaring then gives the
        /// icon and title an alpha of 0.25 and the toolbar background an alpha of (byte)(0.25 ×
        /// 255) = 63.
        /// </summary>
        private void OnScroll(int scrollY)
        {
            var pos = Math.Min(_imageHeight, Math.Max(scrollY, 0));
            float normalizedMaxPos = _imageHeight - _toolbarHeight - _additionalStatusBarHeight.Value;
            var normalizedPos = Math.Max(((normalizedMaxPos - pos) / normalizedMaxPos), 0f);
            var normalizedInversePos = _interporlator.GetInterpolation(normalizedPos);
            var normalizedPos2 = _interporlator.GetInterpolation(1 - normalizedPos);

            _icon.Alpha = normalizedInversePos;
            var alpha = (byte)(normalizedPos2 * 255);
            _toolbar.Background.Alpha = alpha;
            _toolbar.SetTitleTextColor((int)Color.White.WithAlpha(alpha));
            _titleLayout.Alpha = normalizedInversePos;
            // A fully transparent icon is also made invisible, and it becomes visible again as
            // soon as its alpha rises.
            if (_icon.Alpha == 0)
            {
                if (_icon.Visibility == ViewStates.Visible)
                {
                    _icon.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                if (_icon.Visibility != ViewStates.Visible)
                {
                    _icon.Visibility = ViewStates.Visible;
                }
            }

            // The shadow fades in over the last _toolbarShadowHeight pixels before collapse.
            // Example: a shadow height of 8, a max of 120 and pos 116 give diff 4 and alpha 0.5;
            // the alpha is capped at 1.
            var diff = Math.Max(0f, pos - (normalizedMaxPos - _toolbarShadowHeight));
            var alpha1 = diff / (float)_toolbarShadowHeight;
            alpha1 = Math.Min(alpha1, 1);
            _toolbarShadow.Alpha = alpha1;

            // An alpha of 0 sets the shadow to Gone, so it takes no space while hidden.
            if (alpha1 > 0 && _toolbarShadow.Visibility != ViewStates.Visible)
            {
                _toolbarShadow.Visibility = ViewStates.Visible;
            }
            else if (alpha1 == 0 && _toolbarShadow.Visibility != ViewStates.Gone)
            {
                _toolbarShadow.Visibility = ViewStates.Gone;
            }
            // Integer division moves the background at half speed for a parallax effect; for
            // example, scrollY 5 gives a translation of 2.
            _background.TranslationY = scrollY / 2;
        }

        void IObservableScrollViewCallbacks.OnDownMotionEvent()
        {
            // A new touch takes control, so any running snap no longer counts as auto-scrolling.
            _isAutoScrollingNow = false;
        }

        void IObservableScrollViewCallbacks.OnUpOrCancelMotionEvent(ScrollState scrollState)
        {
            // Posted so the check runs after the current touch handling finishes, when IsFling
            // shows whether a fling has started; a fling is then left to OnFlingChanged.
            _scrollView.Post(() =>
            {
                if (!_headerIsInFixedState && _scrollView != null && !_scrollView.IsFling && !_isAutoScrollingNow)
                {
                    AutoCompleteScrolling(scrollState, "OnUpOrCancelMotionEvent");
                }
            });
        }

        /// <summary>
        /// On Up or Cancel with the header midway, a snap starts and the event is consumed only
        /// while auto-scrolling is active; all other actions pass through.
        /// </summary>
        bool IOnInterceptTouchCallbacks.OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.ActionMasked)
            {
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!_headerIsInFixedState)
                    {
                        AutoCompleteScrolling(_scrollView.GetLastScrollState(), "OnInterceptTouchEvent");
                    }

                    return _isAutoScrollingNow;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Does nothing while a snap is already running. Up scrolls to _headerHeight (collapsed),
        /// Down scrolls to 0 (expanded), and any other state just clears the flag.
        /// </summary>
        private void AutoCompleteScrolling(ScrollState scrollState, string debugTag)
        {
            if (!_isAutoScrollingNow && _scrollView != null)
            {
                if (scrollState == ScrollState.Up)
                {
                    _isAutoScrollingNow = true;
                    _scrollView.SmoothScrollTo(0, _headerHeight);
                }
                else if (scrollState == ScrollState.Down)
                {
                    _isAutoScrollingNow = true;
                    _scrollView.SmoothScrollTo(0, 0);
                }
                else
                {
                    _isAutoScrollingNow = false;
                }
            }
        }
    }
}
