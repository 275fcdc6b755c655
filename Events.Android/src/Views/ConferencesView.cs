/*
 * Shows the conference list under a collapsing toolbar whose offset and logo opacity follow how
 * far the list has scrolled. OnCreate measures the toolbar sizes, builds a ListAdapter that turns
 * each section into a header row followed by its conference rows, and binds IsLoadingContent and
 * Items from the view model. Scroll callbacks store the offset in _currentY and move and fade the
 * toolbar views; on touch release the list either keeps its position or snaps to the collapsed or
 * expanded position. After each data change, an invisible footer is resized to fill the space
 * below the last row. The network error image spins while content loads, and the view model's
 * retry command runs on restart and after recreation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Plugins.Color.Droid;
using Events.Android.Controls;
using Events.Android.Controls.Adapters;
using Events.Android.Utils;
using Events.Logging;
using Events.Android.Services.Notifications;

namespace Events.Android.Views
{
	[Activity(Label = "ConferencesView", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Bravodor.ConferencesList", WindowSoftInputMode = SoftInput.StateHidden)]
    [Register("events.android.ConferencesView")]
	internal sealed class ConferencesView : BaseActivity<ViewModels.MultiEventListViewModel>, IObservableScrollViewCallbacks
	{
        /// <summary>
        /// Written as true on every OnSaveInstanceState, so finding it in the bundle in OnCreate
        /// means the activity is being recreated and a retry is run.
        /// </summary>
        private const string _recreatingKey = "RecreatingKey";
        /// <summary>
        /// Length in milliseconds of one full turn of the network error image.
        /// </summary>
        private const long NetworkErrorAnimationDuration = 750L;
        private readonly ILogger _logger = LoggerFactory.Create<ConferencesView>();

        [InjectView(Resource.Id.conferences_list)]
		private ObservableListView _listView;
		[InjectView(Resource.Id.toolbar)]
		private global::Android.Support.V7.Widget.Toolbar _toolbar;
		[InjectView(Resource.Id.toolbar_layout)]
		private View _toolbarLayout;
		[InjectView(Resource.Id.app_logo)]
		private View _appLogoView;
		[InjectView(Resource.Id.app_logo_big)]
		private View _appLogoBigView;
		[InjectView(Resource.Id.network_error_image)]
		private ImageView _networkErrorImage;

		/// <summary>
		/// List top padding, captured in OnCreate and added to every scroll Y so offsets are
		/// measured from the fully expanded toolbar.
		/// </summary>
		private int _listTopPadding;
		private int _toolbarMaxHeight;
		private int _toolbarMinHeight;
		/// <summary>
		/// Small logo height without its vertical padding; the small logo stays transparent until
		/// the offset passes this value.
		/// </summary>
		private int _smallLogoHeight;
		private bool _disposed;
		/// <summary>
		/// Dividing Math.Log by this turns it into a base-2 log for the logo alpha curves.
		/// </summary>
		private static readonly double Ln2 = Math.Log(2);
		/// <summary>
		/// Last offset seen by OnScrollChanged, reused on touch release because that callback gets
		/// no position.
		/// </summary>
		private int _currentY;
	    private bool _isLoadingContent;
        private int _deltaHeadersLength;
        /// <summary>
        /// Starts 1x1 and invisible; CheckListForEmptySpace changes its height after each data
        /// change.
        /// </summary>
        private View _footerView;
        /// <summary>
        /// Registration returned by StartReceive in OnResume and disposed in OnPause.
        /// </summary>
        private IDisposable _notificationsregistration;
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.ConferencesListView);
			Cheeseknife.Inject(this);

			Window.SetFlags(WindowManagerFlags.HardwareAccelerated, WindowManagerFlags.HardwareAccelerated);
			// From API 21 the window draws its own system bar backgrounds, which the
			// SetStatusBarColor call in ConfigureToolbar depends on.
			if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)
			{
				Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				Window.AddFlags(WindowManagerFlags.LayoutInScreen);
			}
			_toolbarMaxHeight = Resources.GetDimensionPixelSize(Resource.Dimension.toolbarMaxHeight);
			_toolbarMinHeight = Resources.GetDimensionPixelSize(Resource.Dimension.toolbarMinHeight);
			_smallLogoHeight = Resources.GetDimensionPixelSize(Resource.Dimension.smallLogoHeight) - _appLogoView.PaddingBottom - _appLogoView.PaddingTop;

            _deltaHeadersLength = _toolbarMaxHeight - _toolbarMinHeight - GetStatusBarHeight();

            _footerView = new View(this);
            _footerView.LayoutParameters = new AbsListView.LayoutParams(1, 1);
            _footerView.Visibility = ViewStates.Invisible;
            // Added as not selectable, so the padding footer takes no clicks or focus.
            _listView.AddFooterView(_footerView, null, false);

		    ListAdapter adapter;
            // The registration pushes this activity's binding context for the duration of
            // construction, so the adapter built inside the block is created against it.
            using(new MvxBindingContextStackRegistration<global::Cirrious.MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext>((global::Cirrious.MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext)BindingContext))
            {
                adapter = new ListAdapter(this);
            }
            
            // Each change to the adapter's data schedules a new empty-space check on the list.
            adapter.DataSetChanged += OnDataSetChanged;
            _listView.SetScrollViewCallbacks(this);
            _listTopPadding = _listView.PaddingTop;

            ConfigureToolbar();

            // IsLoadingContent drives the spinning error image; Items goes to the adapter's
            // ItemsSource setter, which flattens the sections.
            using (var set = this.CreateBindingSet<ConferencesView, ViewModels.MultiEventListViewModel>())
            {
                set.Bind(this)
                   .For(v => v.IsLoadingContent)
                   .To(vm => vm.IsLoadingContent);

                set.Bind(adapter)
                   .For(a => a.ItemsSource)
                   .To(vm => vm.Items);

                set.Apply();
            }

            _listView.Adapter = adapter;

            // A non-null bundle with the flag set means state is being restored; the retry runs
            // only if the command allows it right now.
            if (bundle != null)
            {
                var recreating = bundle.GetBoolean(_recreatingKey, false);
                if (recreating)
                {
                    var retryCommand = ViewModel.RetryCommand;
                    if (retryCommand.CanExecute(null))
                    {
                        retryCommand.Execute(null);
                    }
                }
            }
		}

	    /// <summary>
	    /// When the activity comes back from being stopped, the retry runs again if the command
	    /// allows it.
	    /// </summary>
	    protected override void OnRestart()
	    {
	        base.OnRestart();
           
            var retryCommand = ViewModel.RetryCommand;
            if (retryCommand.CanExecute(null))
            {
                retryCommand.Execute(null);
            }
	    }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean(_recreatingKey, true);
            base.OnSaveInstanceState(outState);
        }

	    private void OnDataSetChanged(object sender, NotifyCollectionChangedEventArgs e)
	    {
            // Posted rather than run directly, so the check reads child positions after the list
            // has laid out the new rows.
            _listView.PostDelayed(() => CheckListForEmptySpace((IAdapter)sender), 0);
	    }

	    /// <summary>
	    /// Runs only when at least two items exist, the first row is visible and the footer (list
	    /// position Count) is on screen, so every row fits and child index equals item index. The
	    /// footer then gets list bottom minus last row bottom plus first row top minus the
	    /// collapsed toolbar height, e.g. 1000 - 600 + 200 - 100 = 500. In any other case it
	    /// shrinks back to 1.
	    /// </summary>
	    private void CheckListForEmptySpace(IAdapter adapter)
	    {
            var length = adapter.Count;
	        var canComputeSizes = length > 1;

	        if (canComputeSizes && _listView.FirstVisiblePosition == 0 && _listView.LastVisiblePosition == adapter.Count)
	        {
                _footerView.UpdateParams<global::Android.Widget.AbsListView.LayoutParams>()
                    .UpdateHeight(_listView.Bottom - _listView.GetChildAt(length - 1).Bottom + _listView.GetChildAt(0).Top - _toolbarMinHeight)
	                .Apply();
	        }
	        else
	        {
                _footerView.UpdateParams<global::Android.Widget.AbsListView.LayoutParams>()
                    .UpdateHeight(1)
                    .Apply();
	        }
	    }

	    /// <summary>
	    /// Reads the platform's status_bar_height dimension and returns 0 when the identifier is
	    /// not found.
	    /// </summary>
	    public int GetStatusBarHeight()
		{
            // http://stackoverflow.com/a/3410200
			var result = 0;
			int resourceId = Resources.GetIdentifier("status_bar_height", "dimen", "android");
			if (resourceId > 0)
			{
				result = Resources.GetDimensionPixelSize(resourceId);
			}
			return result;
		}

        /// <summary>
        /// Bound from the view model. Only a real change acts: true starts an endless linear spin,
        /// and false removes the animation.
        /// </summary>
        public bool IsLoadingContent
        {
            get
            {
                return _isLoadingContent;
            }
            set
            {
                if (_isLoadingContent != value)
                {
                    _isLoadingContent = value;

                    if (_isLoadingContent)
                    {
                        AnimateNetworkErrorImage(() => new LinearInterpolator());
                    }
                    else
                    {
                        StopNetworkErrorImageAnimation();
                    }
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause, so the handler is attached only while the
            // activity is in the foreground.
            ViewModel.FetchRetryFailed += OnFetchRetryFailed;

            var receiver = new BasicNotificationsReceiver(this, 5);

            // Each received notification is passed to a new BasicNotificationPresenter tied to
            // this activity.
            receiver.NotificationReceived += new BasicNotificationPresenter(this).Handler;
            
            _notificationsregistration = receiver.StartReceive();
        }

        private void OnFetchRetryFailed(object sender, EventArgs e)
        {
            // A failed retry gives one accelerate-decelerate turn (repeat count 0), forced to run
            // even when no loading is in progress.
            AnimateNetworkErrorImage(() => new AccelerateDecelerateInterpolator(), 0, true);
        }

        protected override void OnPause()
        {
            ViewModel.FetchRetryFailed -= OnFetchRetryFailed;
            // Disposes the registration made in the matching OnResume.
            _notificationsregistration.Dispose();
            base.OnPause();
        }

        #region Toolbar needs

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.conferences, menu);
			
			// Returning false from OnCreateOptionsMenu tells Android not to show the inflated
			// menu.
			return false;
		}

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Clears the list's callback so no further scroll events reach this activity, then
            // Cheeseknife.Reset releases the injected views.
            _listView.SetScrollViewCallbacks(null);
            Cheeseknife.Reset(this);
        }

		private void ConfigureToolbar()
		{
			SetSupportActionBar(_toolbar);
			SupportActionBar.SetBackgroundDrawable(new ColorDrawable(MultiEventColor));

			if((int)global::Android.OS.Build.VERSION.SdkInt >= 21)
			{
				// On API 21+ the status bar uses the event color put through Blur with 0.4f.
				Window.SetStatusBarColor(MultiEventColor.Blur(0.4f));
			}
			
			SupportActionBar.SetDisplayHomeAsUpEnabled(false);
			SupportActionBar.SetDisplayShowCustomEnabled(true);
			SupportActionBar.SetDisplayShowTitleEnabled(false);
			// Zero content insets let the toolbar's custom content use its full width.
			_toolbar.SetContentInsetsAbsolute(0, 0);
		}
		
		private Color MultiEventColor { get { return ViewModel.MultiEventColor.ToAndroidColor(); } }

		private bool SearchEnabled { get { return ViewModel.SearchEnabled; } }

		/// <summary>
		/// Toolbar height is max minus offset, clamped to [min, max], and the layout moves up by
		/// the difference. With max 200 and min 56: offset 100 gives height 100 and TranslationY
		/// -100; offset 180 clamps to 56 and gives -144. The big logo moves up by the offset,
		/// capped at max.
		/// </summary>
		private void UpdateFlexibleToolbar(int offsetY)
		{
			var toolbarY = _toolbarMaxHeight - offsetY;
			toolbarY = Math.Min(_toolbarMaxHeight, Math.Max(_toolbarMinHeight, toolbarY));
			var dY = toolbarY - _toolbarMaxHeight;
			_toolbarLayout.TranslationY = dY;
			_appLogoBigView.TranslationY = offsetY > _toolbarMaxHeight ? -_toolbarMaxHeight : -offsetY;
			UpdateToolbarViewsAlpha(toolbarY);
		}

		/// <summary>
		/// lineYEl works out to the argument itself. The small logo alpha a = clamp((arg -
		/// smallLogoHeight) / min) is curved as 2a - log2(a + 1): 0 gives 0, 0.5 gives about 0.415,
		/// 1 gives 1. The big logo uses b = clamp(arg / max) and 1 - log2(b + 1), going from 1 at 0
		/// to 0 at max.
		/// </summary>
		private void UpdateToolbarViewsAlpha(int offsetY)
		{
			var lineY = (_toolbarMaxHeight - offsetY);
			var lineYEl = (float)(_toolbarMaxHeight - lineY);

			var alpha = Math.Min(1f, Math.Max(0f, (lineYEl - _smallLogoHeight) / _toolbarMinHeight));
			_appLogoView.Alpha = (float)(alpha * 2 - (Math.Log(alpha + 1) / Ln2));
			var alphaBig = Math.Min(1f, Math.Max(0f, 1f - (_toolbarMaxHeight - lineYEl) / _toolbarMaxHeight));
			_appLogoBigView.Alpha = (float)(1 - Math.Log(alphaBig + 1) / Ln2);
		}

		void IObservableScrollViewCallbacks.OnScrollChanged(int scrollY, bool firstScroll, bool dragging)
		{
			// Updates stop once the offset reaches max height, leaving the toolbar in its last
			// state. The second alpha call gets the raw offset instead of the clamped height, so
			// it sets the final alphas.
			var offsetY = scrollY + _listTopPadding;
	        _currentY = offsetY;
			if (offsetY < _toolbarMaxHeight)
			{
				UpdateFlexibleToolbar(offsetY);
				UpdateToolbarViewsAlpha(offsetY);
			}
		}

	    /// <summary>
	    /// A view that has not been measured yet (width or height 0) is checked again every 50 ms.
	    /// Otherwise the image turns around its centre, but only while loading or when forced; a
	    /// repeat count of -1 means it repeats forever.
	    /// </summary>
	    private void AnimateNetworkErrorImage(Func<IInterpolator> interpolatorFactory, int repeatCount = -1, bool force = false)
	    {
	        if (_networkErrorImage.Width == 0 || _networkErrorImage.Height == 0)
	        {
	            _networkErrorImage.PostDelayed(() => AnimateNetworkErrorImage(interpolatorFactory, repeatCount, force), 50);
	        }
	        else if(IsLoadingContent || force)
	        {
                using (var animation = new RotateAnimation(0, 360, _networkErrorImage.Width / 2, _networkErrorImage.Height / 2))
                {
                    using (var interpolator = interpolatorFactory())
                    {
                        animation.Interpolator = interpolator;
                        animation.RepeatCount = repeatCount;
                        animation.Duration = NetworkErrorAnimationDuration;
                        _networkErrorImage.StartAnimation(animation);
                    }
                }
	        }
	    }

	    private void StopNetworkErrorImageAnimation()
	    {
            // Clearing the view's animation stops the spin at once.
            _networkErrorImage.Animation = null;
	    }

		void IObservableScrollViewCallbacks.OnDownMotionEvent()
		{
		}

		void IObservableScrollViewCallbacks.OnUpOrCancelMotionEvent(ScrollState scrollState)
		{
			// In a fixed state the toolbar is redrawn for the last offset; between states the list
			// snaps instead.
			if (ToolbarInFixedState)
			{
                UpdateFlexibleToolbar(_currentY);
                UpdateToolbarViewsAlpha(_currentY);
			}
			else
			{
				AutoCompleteScrolling(scrollState);
			}
		}

		/// <summary>
		/// Up scrolls the first item to the collapsed position (min minus padding), Down to the
		/// expanded one (max minus padding); any other state leaves the list where it is.
		/// </summary>
		private void AutoCompleteScrolling(ScrollState scrollState)
		{
			switch (scrollState)
			{
				case ScrollState.Up:
					_listView.SmoothScrollToPositionFromTop(0, _toolbarMinHeight - _listTopPadding);
					break;
				case ScrollState.Down:
					_listView.SmoothScrollToPositionFromTop(0, _toolbarMaxHeight - _listTopPadding);
					break;
			}
		}

		/// <summary>
		/// Fixed means fully collapsed (offset past max minus min) or exactly at the top. With max
		/// 200 and min 56, offsets 0 and 145 and above are fixed, and 1 to 144 snap.
		/// </summary>
		private bool ToolbarInFixedState { get { return _currentY > _toolbarMaxHeight - _toolbarMinHeight || _currentY == 0; } }

		protected override void Dispose(bool disposing)
		{
			// The _disposed flag makes the callback removal and footer disposal run only once
			// across repeated Dispose calls.
			if (!_disposed)
			{
				if(null != _listView)
				{
					_listView.SetScrollViewCallbacks(null);
				}

                if (null != _footerView)
                {
                    _footerView.Dispose();
                }

				_disposed = true;
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Inner Classes

		/// <summary>
		/// Turns the bound sections into one flat list of header and conference rows, picks a
		/// layout for each row type and paints conference rows with a rounded gradient.
		/// </summary>
		private sealed class ListAdapter : MvxListConditionalAdapter<ViewModels.ConferencesListItem>
		{
		    /// <summary>
		    /// Kept in the row view's Tag, which holds Java objects, so it derives from
		    /// Java.Lang.Object.
		    /// </summary>
		    private sealed class ViewHolder : Java.Lang.Object
		    {
		        public readonly View Background;

		        public ViewHolder(View background)
		        {
		            Background = background;
		        }
		    }

		    /// <summary>
		    /// The unflattened source is kept so the getter returns exactly what the binding set.
		    /// </summary>
		    private IEnumerable _originalSource;
			private readonly float _backgroundCorners;

		    public ListAdapter(Context context) : base(context)
		    {
                _backgroundCorners = context.Resources.GetDimensionPixelSize(Resource.Dimension.conferences_list_item_corners_radius);
		    }

		    public override IEnumerable ItemsSource
			{
                get
                {
                    return _originalSource;
                }
                
                set
				{
				    _originalSource = value;

                    if (_originalSource == null)
                    {
                        return;
                    }

                    // Sections with no items are dropped, and each kept section adds a header and
                    // then its items. For sections A (2 items), B (0) and C (1) the result is A
                    // header, a1, a2, C header, c1.
                    var source = new List<ViewModels.ConferencesListItem>();

                    foreach (var item in _originalSource.Cast<ViewModels.ConferenceSectionItem>()
                        .Where(i => i.Items.Any()))
                    {
                        source.Add(ViewModels.ConferencesListItem.NewSectionItem(item.SectionName));
                        source.AddRange(item.Items.Select(ViewModels.ConferencesListItem.FromViewModel));
                    }

				    base.ItemsSource = source;
				}
			}

			protected override int TemplateForItem(object item)
			{
				var conferenceItem = (ViewModels.ConferencesListItem) item;
			    return conferenceItem.Type == ViewModels.ConferencesListItemType.Conference ? Resource.Layout.list_item_conference : Resource.Layout.list_item_conferences_section;
			}

            protected override View GetBindableView(View convertView, object dataContext, int templateId)
			{
                var item = (ViewModels.ConferencesListItem)dataContext;
			    var view = base.GetBindableView(convertView, dataContext, templateId);
			    if (item.Type == ViewModels.ConferencesListItemType.Conference)
			    {
			        // A recycled row already carries its holder, so the background view is only
			        // looked up on first use.
			        ViewHolder holder = view.Tag as ViewHolder;
                    if (holder == null)
                    {
                        holder = new ViewHolder(view.FindViewById(Resource.Id.item_background));
                        view.Tag = holder;
                    }

                    // A null color falls back to white; the gradient runs left to right from that
                    // color to its Blend_Deprecated result, with corners set from the radius
                    // dimension.
                    var baseColor = item.Color != null ? Color.ParseColor(item.Color) : Color.White;
                    using (var drawable = new GradientDrawable(GradientDrawable.Orientation.LeftRight, new[]
                    {
                        baseColor.ToArgb(),
                        baseColor.Blend_Deprecated().ToArgb(),
                    }))
                    {
                        drawable.SetCornerRadius(_backgroundCorners);
                        holder.Background.SetBackground(drawable);
                    }
			    }
                
                return view;
            }
        }
		
		#endregion
	}
}
