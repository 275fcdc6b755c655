/*
 * Shows one contact's details in a scroll view with a collapsing header, binding the session list,
 * conference color and networking status to the view model. Each change of the networking status
 * to a value requests a layout pass. A one-shot global layout callback then measures the header,
 * sizes a spacer so the header can scroll fully out of view, and reapplies the scroll position.
 * Scroll, touch and fling callbacks fade the header body and the navigation title. When the user
 * lets go partway through the header, the scroll snaps to fully collapsed or fully open. Listeners
 * attached in CreateView are detached in OnDestroyView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Text.Method;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Events.Android.Controls;
using Events.Android.Utils;
using Events.ViewModels;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform.Platform;
using Events.Domain.Entities;
using Events.Android.PlatformBridge.Alert;
using Android.App;
using Android.Animation;
using Android.Views.Animations;

namespace Events.Android.Views
{
	[MvxFragmentAttribute (typeof(MainMenuViewModel), Resource.Id.content_frame, true)]
	[Register ("events.android.views.ContactView")]
	internal sealed class ContactView : BaseFragmentView<ContactViewModel>, ViewTreeObserver.IOnGlobalLayoutListener, IObservableScrollViewCallbacks,IOnInterceptTouchCallbacks
	{
		[InjectView(Resource.Id.root)] 
		View _root;
		[InjectView(Resource.Id.navigationHeader)] 
		NavigationHeader _navigationHeader;
		[InjectView(Resource.Id.scroll)] 
		ObservableScrollViewWithFling _scrollView;
		[InjectView(Resource.Id.header)] 
		View _header;
		[InjectView(Resource.Id.body)]
		View _body;
		[InjectView(Resource.Id.header_body)] 
		View _headerBody;
		[InjectView(Resource.Id.phoneLayout)]
		View _phone;
		[InjectView(Resource.Id.session_list)] 
		ContactViewSessionLinearLayout _sessionListView;
		[InjectView(Resource.Id.empty_view)] 
		View _emptyView;

		/// <summary>
		/// Both heights stay zero until OnGlobalLayout measures them, so scroll fading and snapping
		/// before that use zero sizes.
		/// </summary>
		int _headerHeight;
		int _headerBodyHeight;
		/// <summary>
		/// Set while a snap SmoothScrollTo is running, which keeps AutoCompleteScrolling from
		/// starting a second one. It is cleared by a touch down, by a drag, or by reaching a fixed
		/// header position.
		/// </summary>
		bool _isAutoScrollingNow = false;
		string _conferenceColor;
		ContactNetworkingStatus? _networkingStatus;

		/// <summary>
		/// True at scroll 0 or at or past the header height, the two resting positions where no
		/// snap is needed.
		/// </summary>
		bool _headerIsInFixedState;

		/// <summary>
		/// -1 means no scroll has been seen yet, so the first scroll event counts as Up.
		/// </summary>
		int _previousScrolPos = -1;
		readonly AccelerateInterpolator _interporlator = new AccelerateInterpolator();

		public ContactView ()
		{
		}

		protected override View CreateView (IMvxAndroidBindingContext bindingContext,
		                                    ViewGroup root, Bundle savedState)
		{
			var view = bindingContext.BindingInflate (Resource.Layout.ContactView, null, false);
			// Fills the InjectView fields from the inflated view, so it must run before any of
			// those fields are used below.
			Cheeseknife.Inject (this, view);

			_scrollView.SetScrollViewCallbacks (this);
			_scrollView.SetInterceptTouchCallbacks (this);
			_scrollView.FlingChanged += OnFlingChanged;
			_phone.Click += OnPhoneClicked;
			var set = this.CreateBindingSet<ContactView, ContactViewModel> ();
			set.Bind (_sessionListView.Adapter)
				.For (adapter => adapter.ItemsSource)
				.To (vm => vm.Events);
			set.Bind ().For (v => v.ConferenceColor).To (vm => vm.ConferenceColor);
			set.Bind ().For (v => v.NetworkingStatus).To (vm => vm.NetworkingStatus);
			set.Apply ();

			// LinkMovementMethod makes links in this text view respond to taps.
			view.FindViewById<TextView> (Resource.Id.textViewLink).MovementMethod = LinkMovementMethod.Instance;

			return view;
		}

		public override void OnResume ()
		{
			base.OnResume ();

			// The meeting status is refreshed on each resume before tracking starts; OnPause
			// finishes the tracking.
			ViewModel.RefreshMeetingStatusCommand.Execute (null);

			ViewModel.StartTracking ();
		}

		public override void OnPause ()
		{
			base.OnPause ();
			ViewModel.FinishTracking ();
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			// The layout listener may still be registered if a layout requested by
			// NetworkingStatus never completed.
			_root.ViewTreeObserver.SafeRemoveOnGlobalLayoutListener (this);
			_scrollView.SetScrollViewCallbacks (null);
			_scrollView.SetInterceptTouchCallbacks (null);
			_scrollView.FlingChanged -= OnFlingChanged;
			_phone.Click -= OnPhoneClicked;
			Cheeseknife.Reset (this);
		}

		public void OnGlobalLayout ()
		{
			// Removed first so the measuring runs once for each layout request made by
			// NetworkingStatus.
			_root.ViewTreeObserver.SafeRemoveOnGlobalLayoutListener (this);

			_headerHeight = _header.Height;
			_headerBodyHeight = _headerBody.Height;

			// Screen height left after the status bar and the navigation header, which is the
			// visible height of the scroll area.
			int navigationBarHeight = Activity.Resources.DisplayMetrics.HeightPixels - GetStatusBarHeight () - _navigationHeader.Height;

			var heightItems = _header.Height + _body.Height;
			var emptyHeight = 0;
			// Example: visible 1000, header 300, body 500 gives items 800, so the spacer is 1000 +
			// 300 - 800 = 500 and the content is 1300 tall, exactly enough to scroll the 300
			// header away. With a body of 1200, items 1500 gives -200, clamped to 0.
			if (heightItems > navigationBarHeight) {
				emptyHeight = Math.Max (0, navigationBarHeight + _headerHeight - heightItems);
			} else {
				emptyHeight = navigationBarHeight + _headerHeight - heightItems;
			}
			_emptyView.LayoutParameters = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, emptyHeight);

			// Reapplies the current scroll position after the spacer height changes.
			_scrollView.ScrollVerticallyTo (_scrollView.GetCurrentScrollY ());

			UpdateNavigationHeaderTitleAlpha (_scrollView.ScrollY);
		}

		public string ConferenceColor {
			get { return _conferenceColor; }
			set {
				_conferenceColor = value;
				// The value must be a color string that Color.ParseColor accepts. The gradient
				// runs from the blended color on the left to the conference color on the right.
				var d = Color.ParseColor (value);
				int[] colors = new int[2] { ColorUtils.Blend (d).ToArgb (), d.ToArgb () };
				using (
					GradientDrawable gradientDrawable = new GradientDrawable (GradientDrawable.Orientation.LeftRight,
						                                                    colors)) {
					_root.SetBackground (gradientDrawable);
				}
			}
		}

		[MvxSetToNullAfterBinding]
		public ContactNetworkingStatus? NetworkingStatus {
			get { return _networkingStatus; }
			set {
				// Repeated values are ignored, so a layout pass is requested only on a change to a
				// non-null status.
				if (_networkingStatus == value)
					return;

				_networkingStatus = value;
				if (_networkingStatus.HasValue) {
					_root.ViewTreeObserver.AddOnGlobalLayoutListener (this);
					_root.ForceLayout ();
					_root.RequestLayout ();
				}
			}
		}

		async void OnPhoneClicked (object sender, EventArgs e)
		{
			// Call and Send message are offered only when the view model allows them, and Add to
			// contacts is always last. The alert's selected index maps back into this list because
			// the labels are built in the same order.
			var options = new List<Tuple<string, ICommand>> ();
			if (ViewModel.CanCall) {
				options.Add (new Tuple<string, ICommand> (Strings.Call, ViewModel.CallCommand));
			}
			if (ViewModel.CanSendMessage) {
				options.Add (new Tuple<string, ICommand> (Strings.SendMessage, ViewModel.SendMessageCommand));
			}
			options.Add (new Tuple<string, ICommand> (Strings.AddToContacts, ViewModel.AddToContactsCommand));

			var alert = new ItemsAlert (ViewModel.PhoneNumber, options.Select (t => t.Item1).ToArray ());
			var result = await alert.Show (this.Activity.SupportFragmentManager);
			if (!result.Cancelled) {
				options [result.SelectedIndex].Item2.Execute (null);
			}
		}

		void IObservableScrollViewCallbacks.OnScrollChanged (int scrollY, bool firstScroll, bool dragging)
		{
			// Scroll growing means Up, the header collapsing. Example: previous 120, now 150 gives
			// Up.
			ScrollState scrollState;
			if (_previousScrolPos >= 0) {
				scrollState = (scrollY - _previousScrolPos > 0)? ScrollState.Up : ScrollState.Down;
			} else {
				scrollState = ScrollState.Up;
			}
			_previousScrolPos = scrollY;

			// Example: header 400 and header body 100 give max(300, 200) = 300. At scrollY 150 the
			// input is 0.5, and the default AccelerateInterpolator squares it, so alpha is 0.25.
			// At scrollY 300 or more, alpha is 0.
			int scrollThreshold = Math.Max (_headerHeight - _headerBodyHeight, _headerHeight / 2);
			float headerBodyAlpha = _interporlator.GetInterpolation (
				                       (float)Math.Max (0.0, scrollThreshold - scrollY) / scrollThreshold);
			_headerBody.Alpha = headerBodyAlpha;

			_headerIsInFixedState = scrollY == 0 || !(scrollY < _headerHeight);

			UpdateNavigationHeaderTitleAlpha (scrollY);

			// A running snap ends once it reaches a resting position or the user starts dragging.
			if (_isAutoScrollingNow) {
				if (_headerIsInFixedState || dragging) {
					_isAutoScrollingNow = false;
				}
			}
			// Snaps only when the user has let go, no fling is running and the header is partly
			// scrolled.
			if (!dragging && !_headerIsInFixedState && !_scrollView.IsFling) {
				AutoCompleteScrolling (scrollState, "OnScrollChanged");
			}
		}

		void IObservableScrollViewCallbacks.OnDownMotionEvent ()
		{
			_isAutoScrollingNow = false;
		}

		void IObservableScrollViewCallbacks.OnUpOrCancelMotionEvent (ScrollState scrollState)
		{
			// Post runs the check on a later pass of the UI thread's queue, after the current
			// touch handling ends.
			_scrollView.Post (()=>
				{
					if (!_headerIsInFixedState && _scrollView != null && !_scrollView.IsFling && !_isAutoScrollingNow) {
						AutoCompleteScrolling (scrollState, "OnUpOrCancelMotionEvent");
					}
				});
		}

		bool IOnInterceptTouchCallbacks.OnInterceptTouchEvent (MotionEvent ev)
		{
			// On Up or Cancel this returns whether a snap is running; every other action returns
			// false.
			switch (ev.ActionMasked) {
				case MotionEventActions.Up:
				case MotionEventActions.Cancel:
					if (!_headerIsInFixedState) {
						AutoCompleteScrolling (_scrollView.GetLastScrollState (), "OnInterceptTouchEvent");
					}
					return _isAutoScrollingNow;
				default:
					return false;
			}
		}

		void OnFlingChanged (object sender, ObservableScrollViewWithFling.FlingChangedEventArgs e)
		{
			// A fling that stops partway through the header is finished with a snap in its last
			// direction.
			if (e.Stopped && !_headerIsInFixedState) {
				AutoCompleteScrolling (_scrollView.GetLastScrollState (), "OnScrollViewFlingStopped");

			}
		}

		/// <summary>
		/// Does nothing while a snap is running. Up scrolls to the header height, Down scrolls to
		/// 0, and any other state clears the flag.
		/// </summary>
		private void AutoCompleteScrolling (ScrollState scrollState, string debugTag)
		{
			if (!_isAutoScrollingNow && _scrollView != null) {
				MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "ContactView", String.Format ("AutoCompleteScrolling({0}) from {1}", scrollState, debugTag));
				switch (scrollState) {
					case ScrollState.Up:
						_isAutoScrollingNow = true;
						_scrollView.SmoothScrollTo (0, _headerHeight);
						break;
					case ScrollState.Down:
						_isAutoScrollingNow = true;
						_scrollView.SmoothScrollTo (0, 0);
						break;
					default:
						_isAutoScrollingNow = false;
						break;
				}
			}
		}

		int GetStatusBarHeight ()
		{
			int result = 0;
			// Returns 0 when the system status_bar_height dimension is not found.
			int resourceId = Resources.GetIdentifier ("status_bar_height", "dimen", "android");
			if (resourceId > 0) {
				result = Resources.GetDimensionPixelSize (resourceId);
			}
			return result;
		}

		private void UpdateNavigationHeaderTitleAlpha (int scrollY)
		{
			// The title is fully visible once the scroll passes three quarters of the header
			// height. Example: header 400 gives 300; at scrollY 150 the input is 0.5, squared to
			// 0.25, so the title alpha is 0.75.
			float headerTitleAlpha = _headerHeight * 3f / 4f;
			float titleAlpha = 1.0f - _interporlator.GetInterpolation (
				                  Math.Max (0f, headerTitleAlpha - scrollY) / headerTitleAlpha);
			_navigationHeader.TitleAlpha = titleAlpha;
		}
	}
}
