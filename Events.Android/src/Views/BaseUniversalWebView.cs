/*
 * Fragment base that shows web content for a UniversalWebViewModel inside a WebView, with a
 * JavaScript bridge, a tinted toolbar and a horizontal progress bar. The fragment lifecycle sets
 * the order of work. OnActivityCreated wires the clients, bridge and views; OnStart loads or
 * reloads; OnResume and OnPause attach and detach view model events; OnStop records progress;
 * OnDestroyView unloads the page. Load results go through StateTransition, and the CurrentState
 * setter switches between the web view and an error placeholder. Toolbar buttons and the back key
 * call subclass actions while in Error, and otherwise use web history or view model commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Android.Controls;
using Events.Android.UniversalComponent;
using Events.Android.Utils;
using Events.Android.ViewModels;
using Events.Logging;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using AppEnvironment = Events.AppEnvironment;
using Android.Graphics;
using Android.Views;
using Android.Graphics.Drawables;
using Events.AppSettings.Configuration;
using Events.Components.Impl;
using Events.ViewModels;

namespace Events.Android.Views
{
	internal abstract class BaseUniversalWebView<TViewModel> : BaseFragmentView<TViewModel>, IBackHandler
		where TViewModel : UniversalWebViewModel
	{
		private readonly ILogger _logger = LoggerFactory.Create("BaseUniversalWebView");
		private const string JavascriptSDKClassName = "BravodorSDKImpl";
		private const string WebViewUserAgentId = "webview";
		/// <summary>
		/// Bar value shown while the content URI is still being fetched; web progress then fills
		/// the remaining 90 points up to FullProgressSize.
		/// </summary>
		private const int UnzipProgressSize = 10;
		private const int FullProgressSize = 100;

		private enum TransitionAction
		{
			Finish,
			Fail,
			Retry,
			Cancel
		}

		private enum State
		{
			Undefined,
			Error,
			Retrying,
			Cancelled,
			Finished
		}

		/// <summary>
		/// Value key for a lookup table mapping a (state, action) pair to the next state; pairs are
		/// compared by value, not by reference.
		/// </summary>
		private sealed class StateTransition
		{
			private readonly State _state;
			private readonly TransitionAction _action;
			private static readonly IReadOnlyDictionary<StateTransition, State> _stateTransitions;

			static StateTransition()
			{
				var stateTransitionDictionary = new Dictionary<StateTransition, State>();
				stateTransitionDictionary.Add(new StateTransition(State.Error, TransitionAction.Finish), State.Error);
				stateTransitionDictionary.Add(new StateTransition(State.Finished, TransitionAction.Fail), State.Error);
				stateTransitionDictionary.Add(new StateTransition(State.Error, TransitionAction.Retry), State.Retrying);
				stateTransitionDictionary.Add(new StateTransition(State.Error, TransitionAction.Cancel), State.Cancelled);
				stateTransitionDictionary.Add(new StateTransition(State.Retrying, TransitionAction.Finish), State.Finished);
				stateTransitionDictionary.Add(new StateTransition(State.Retrying, TransitionAction.Fail), State.Error);

				_stateTransitions = new ReadOnlyDictionary<StateTransition, State>(stateTransitionDictionary);
			}

			private StateTransition(State state, TransitionAction action)
			{
				_state = state;
				_action = action;
			}

			public override bool Equals(object obj)
			{
				var other = obj as StateTransition;

				return other != null && (other._action == _action && other._state == _state);
			}

			/// <summary>
			/// Combines both fields by multiplying and adding; for example Error (1) with Finish
			/// (0) gives (13*11+1)*11+0 = 1584.
			/// </summary>
			public override int GetHashCode()
			{
				var hash = 13;
				hash = (hash * 11) + _state.GetHashCode();
				hash = (hash * 11) + _action.GetHashCode();
				return hash;
			}

			/// <summary>
			/// Any pair missing from the table yields Finished. Examples: Finished+Fail gives
			/// Error, Error+Retry gives Retrying, Retrying+Finish gives Finished, and
			/// Finished+Finish, not listed, also gives Finished.
			/// </summary>
			public static State NextState(State currentState, TransitionAction cmd)
			{
				var transition = new StateTransition(currentState, cmd);

				State targetState;

				if (!_stateTransitions.TryGetValue(transition, out targetState))
					targetState = State.Finished;

				return targetState;
			}
		}

		/// <summary>
		/// No-op callback handed to EvaluateJavascript, since the script's return value is not
		/// used.
		/// </summary>
		private class DummyCallback : Java.Lang.Object, IValueCallback
		{
			public void OnReceiveValue(Java.Lang.Object value) { }
		}

		private WebView _webView;
		private UniversalChromeClient _chromeClient;
		private BaseUniversalWebViewClient _webViewClient;
		private ProgressBar _progress;
		private View _errorPlaceholder;
		/// <summary>
		/// Page progress saved in OnStop, which OnStart reads to decide between doing nothing,
		/// reloading or loading from scratch.
		/// </summary>
		private int _lastWebViewProgress;
		private bool _disposed;
		private NavigationHeader _toolbar;

		/// <summary>
		/// Stays at Undefined, the enum's default value, until OnStart sets Finished.
		/// </summary>
		private State _currentState;

		public bool ToolbarHidden { get; set; }

		private State CurrentState
		{
			get => _currentState;
			// Undefined and unchanged values are ignored. Entering Error shows the placeholder,
			// and only a Retrying-to-Finished change hides it again, so a retry keeps the
			// placeholder until a load finishes.
			set
			{
				_logger.Debug("CurrentState new value: {0}", value);
				if (value != State.Undefined && _currentState != value)
				{
					if (value == State.Error)
					{
						ShowError();
					}
					if (_currentState == State.Retrying && value == State.Finished)
					{
						HideError();
					}

					_currentState = value;
				}
			}
		}
		/// <summary>
		/// Runs once per closed generic type and turns on remote WebView debugging for non-Release
		/// builds on API 19 and above.
		/// </summary>
		static BaseUniversalWebView()
		{
			if (AppEnvironment.Build != BuildConfiguration.Release && (int)Build.VERSION.SdkInt >= 19)
			{
				WebView.SetWebContentsDebuggingEnabled(enabled: true);
			}
		}
		protected BaseUniversalWebView()
		{
		}

		protected WebView WebView => _webView;
		protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			var viewOrg = bindingContext.BindingInflate(Resource.Layout.layout_universal_web_view_fragment, null, false);

			// Below API 16 the web view is drawn with a software layer.
			if ((int)Build.VERSION.SdkInt < 16)
				viewOrg.FindViewById(Resource.Id.universalWebView).SetLayerType(LayerType.Software, null);

			return viewOrg;
		}
		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);

			_webViewClient = BaseUniversalWebViewClient.CreateNew(Activity, ViewModel.NavigationEnabled);
			_webViewClient.LoadingFinished += OnWebViewClientPageFinished;
			_webViewClient.LoadingFailed += (sender, args) => OnLoadingFailed(args.WebView, args.Message);
			// Two handlers are attached to LoadingFinished: one advances the state machine and the
			// other updates the left button image.
			_webViewClient.LoadingFinished += OnLoadingFinished;

			_chromeClient = new UniversalChromeClient();

			_webView = View.FindViewById<WebView>(Resource.Id.universalWebView);
			// The page's scripts reach the app through this object under the name BravodorSDKImpl.
			// It is removed again in OnDestroyView.
			_webView.AddJavascriptInterface(new JavascriptSDKNativeWrapper(new JavascriptSDKProvider(this, ViewModel)), JavascriptSDKClassName);

			_webView.Settings.AllowFileAccess = true;
			_webView.Settings.AllowContentAccess = true;

			_webView.SetWebViewClient(_webViewClient);
			_webView.SetWebChromeClient(_chromeClient);

			_webView.Settings.JavaScriptEnabled = true;

			_progress = View.FindViewById<ProgressBar>(Resource.Id.progressHorizontalLoadProgressBar);
			_toolbar = View.FindViewById<NavigationHeader>(Resource.Id.toolbar);

			_errorPlaceholder = View.FindViewById(Resource.Id.universalWebViewNoInternetPlaceholder);

			SetupProgressView();

			SetupToolbarView();

			if (ToolbarHidden)
				_toolbar.RemoveFromParent();
		}
		public override void OnStart()
		{
			// Set before anything else so each start begins from Finished, from which a failure
			// moves to Error.
			CurrentState = State.Finished;
			base.OnStart();

			_chromeClient.ProgressChanged += OnWebViewProgressChanged;

			// A page that had fully loaded before OnStop is left alone, and a partly loaded one
			// (for example at 60) is reloaded.
			if (_webView.Url != null && _lastWebViewProgress >= FullProgressSize)
				return;

			if (_webView.Url != null)
			{
				_webView.Reload();
				return;
			}

			// Queued on the view's message loop, so the first load begins after the current UI
			// work.
			_webView.Post(LoadStartUrl);
		}

		public override void OnResume()
		{
			base.OnResume();

			UpdateUserAgentString(_webView);

			ViewModel.StartTracking();

			ViewModel.LeftButtonJavaScriptClicked += OnLeftButtonJavaScriptClicked;
			ViewModel.RightButtonJavaScriptClicked += OnRightButtonJavaScriptClicked;
			ViewModel.ReloadRequested += ViewModel_ReloadRequested;
			ViewModel.NavigationBackRequested += ViewModel_NavigationBackRequested;
		}

		public override void OnPause()
		{
			// Cookies are saved before pausing, through CookieSyncManager below API 21 and through
			// CookieManager.Flush on newer versions.
			if ((int)Build.VERSION.SdkInt < 21)
			{
				CookieSyncManager.Instance.Sync();
			}
			else
			{
				CookieManager.Instance.Flush();
			}

			base.OnPause();

			// These unsubscriptions match those made in OnResume, so view model events reach the
			// fragment only while it is resumed.
			ViewModel.FinishTracking();

			ViewModel.LeftButtonJavaScriptClicked -= OnLeftButtonJavaScriptClicked;
			ViewModel.RightButtonJavaScriptClicked -= OnRightButtonJavaScriptClicked;
			ViewModel.ReloadRequested -= ViewModel_ReloadRequested;
			ViewModel.NavigationBackRequested -= ViewModel_NavigationBackRequested;
		}

		public override void OnStop()
		{
			base.OnStop();

			_webView.StopLoading();

			_chromeClient.ProgressChanged -= OnWebViewProgressChanged;

			_lastWebViewProgress = _webView.Progress;

			KeyboardUtils.HideKeyboard(Activity as Activity);
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();

			_webView.Settings.JavaScriptEnabled = false;
			_webView.RemoveJavascriptInterface(JavascriptSDKClassName);

			// Loading a blank page stops the old page's scripts after the bridge is removed.
			_webView.LoadUrl("about:blank");
		}

		private void SetupProgressView()
		{
			// Expects the progress drawable to be a layer list whose Progress layer is a
			// ClipDrawable; only that layer is tinted, and SrcIn keeps its shape.
			var layers = _progress.ProgressDrawable as LayerDrawable;
			var clipDrawable = (ClipDrawable)layers.FindDrawableByLayerId(global::Android.Resource.Id.Progress);

			if (!string.IsNullOrEmpty(ViewModel.TintColor))
			{
				var color = Color.ParseColor(ViewModel.TintColor);
				clipDrawable.SetColorFilter(color, PorterDuff.Mode.SrcIn);
			}
		}

		private void SetupToolbarView()
		{
			// Falls back to black when the view model gives no tint color; ParseColor throws on a
			// string it cannot parse.
			var color = !string.IsNullOrEmpty(ViewModel.TintColor) ? Color.ParseColor(ViewModel.TintColor) : Color.Black;

			_toolbar.TintColor = color;

			_toolbar.ActionClickCommand = new MvxCommand(LeftButton_Clicked);
			_toolbar.AdditionalClickCommand = new MvxCommand(RightButton_Clicked);
		}

		private void ViewModel_ReloadRequested(object sender, ReloadEventArgs e)
		{
			// From Error this moves to Retrying, which keeps the placeholder until the next
			// Finish; from any other state the table gives Finished.
			CurrentState = StateTransition.NextState(CurrentState, TransitionAction.Retry);

			UpdateUserAgentString(_webView);

			// Reloads the current page unless nothing has loaded yet or the event asks for the
			// start page.
			if (_webView.Url != null && !e.ReloadStartPage)
			{
				_webView.Reload();
				return;
			}

			LoadStartUrl();
		}

		private void ViewModel_NavigationBackRequested(object sender, EventArgs e)
		{
			OnLeftButtonErrorAction();
		}

		protected abstract void OnLeftButtonErrorAction();

		protected abstract void OnRightButtonErrorAction();

		private async void LoadStartUrl()
		{
			// Passing true also clears the disk cache, so the start URL is fetched again.
			_webView.ClearCache(true);
			// The method is async void, so this catch is the only place where errors from fetching
			// the URI or loading it are handled.
			try
			{
				SetLoadProgress(UnzipProgressSize);
				ShowLoadProgress();

				var contentUri = await ViewModel.GetContentUriAsync();

				_webView.LoadUrl(contentUri.ToString());
			}
			catch (Exception e)
			{
				_logger.Warning("Failed to load webview request: {0}", e.Message);
				OnLoadingFailed();
			}
		}

		private void OnWebViewProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The bar is compared before it is updated: it is shown again when a new load drops
			// below 100 and hidden once web progress reaches 100.
			if (e.Progress < FullProgressSize && _progress.Progress >= FullProgressSize)
			{
				ShowLoadProgress();
			}
			else if (e.Progress >= FullProgressSize && _progress.Progress < FullProgressSize)
			{
				HideLoadProgress();
			}

			// Maps web progress 0–100 onto 10–100 with integer division; for example 50 gives
			// 10+45 = 55, and 1 gives 10.
			SetLoadProgress(UnzipProgressSize + (e.Progress * 90 / FullProgressSize));
		}

		private void ShowLoadProgress()
		{
			_progress.Visibility = ViewStates.Visible;
		}

		private void HideLoadProgress()
		{
			_progress.Visibility = ViewStates.Gone;
		}

		private void SetLoadProgress(int newProgress)
		{
			_progress.Progress = newProgress;
		}

		private void OnLeftButtonJavaScriptClicked(object sender, EventArgs args)
		{
			InvokeJavascript("BravodorCallbacks.OnLeftButtonClicked()");
		}

		private void OnRightButtonJavaScriptClicked(object sender, EventArgs args)
		{
			InvokeJavascript("BravodorCallbacks.OnRightButtonClicked()");
		}

		private void OnLoadingFinished(object sender, LoadingFinishedEventArgs e)
		{
			// When the left button runs a JavaScript callback its image is left alone; otherwise
			// it shows an up arrow while there is web history to go back to.
			if (ViewModel.LeftButtonCallbackType != NavbarButtonCallbackType.JavascriptCallback)
			{
				ViewModel.LeftButtonImageType = _webView.CanGoBack() ? WebViewImageType.UpArrow
					: ViewModel.DefaultLeftButtonImageType;
			}
		}

		/// <summary>
		/// Priority order: the error action in Error, then the JavaScript callback command, then
		/// web history, then the view model's left command.
		/// </summary>
		internal void LeftButton_Clicked()
		{
			if (CurrentState == State.Error)
			{
				OnLeftButtonErrorAction();
			}
			else
			{
				if (ViewModel.LeftButtonCallbackType == NavbarButtonCallbackType.JavascriptCallback)
				{
					ViewModel.LeftButtonCommand.Execute(null);
					return;
				}
				if (_webView.CanGoBack())
				{
					_webView.GoBack();
				}
				else
				{
					ViewModel.LeftButtonCommand.Execute(null);
				}
			}
		}

		private void RightButton_Clicked()
		{
			if (CurrentState == State.Error)
			{
				OnRightButtonErrorAction();
			}
			else
			{
				ViewModel.RightButtonCommand.Execute(null);
			}
		}

		private void OnWebViewClientPageFinished(object sender, LoadingFinishedEventArgs e)
		{
			CurrentState = StateTransition.NextState(CurrentState, TransitionAction.Finish);
		}

		private void InvokeJavascript(string script)
		{
			if ((int)Build.VERSION.SdkInt >= 19)
			{
				// API 19 and above can run script directly; older versions get it as a javascript:
				// URL.
				_webView.EvaluateJavascript(script, new DummyCallback());
			}
			else
			{
				_webView.LoadUrl("javascript:" + script);
			}
		}

		private void OnLoadingFailed(WebView view, string message)
		{
			_logger.Error("OnLoadingFailed: " + message);
			OnLoadingFailed();
		}

		private void OnLoadingFailed()
		{
			// From Finished or Retrying this gives Error, which shows the placeholder through the
			// CurrentState setter.
			CurrentState = StateTransition.NextState(CurrentState, TransitionAction.Fail);
			HideLoadProgress();
			ViewModel.FailedLoadCommand.Execute(null);
		}

		private void ShowError()
		{
			_errorPlaceholder.Visibility = ViewStates.Visible;
			_webView.Visibility = ViewStates.Invisible;
		}

		private void HideError()
		{
			_errorPlaceholder.Visibility = ViewStates.Gone;
			_webView.Visibility = ViewStates.Visible;
		}

		private void UpdateUserAgentString(WebView view)
		{
			var originalUserAgentString = view.Settings.UserAgentString;
			// Appends the marker once; if it is already present, the string is set to a temporary
			// value and then written back unchanged.
			if (!originalUserAgentString.Contains(WebViewUserAgentId))
			{
				view.Settings.UserAgentString = originalUserAgentString + "; " + WebViewUserAgentId;
			}
			else
			{
				var originalMyAgentString = view.Settings.UserAgentString;
				view.Settings.UserAgentString = "IF YOU READ THIS, THAN THIS MEANS THAT RIGHT USER_AGENT_STRING WASN'T EVEN SET";
				view.Settings.UserAgentString = originalMyAgentString;
			}
		}

		/// <summary>
		/// Always returns true, so the back key never passes through to the host and is handled
		/// like the left toolbar button.
		/// </summary>
		public virtual bool OnBackPressed()
		{
			LeftButton_Clicked();

			return true;
		}

		/// <summary>
		/// The _disposed flag releases the wrappers once, and only on an explicit dispose; the base
		/// class is still called every time.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					if (_webView != null)
					{
						_webView.Dispose();
						_webView = null;
					}
					if (_webViewClient != null)
					{
						_webViewClient.Dispose();
						_webViewClient = null;
					}
					if (_chromeClient != null)
					{
						_chromeClient.Dispose();
						_chromeClient = null;
					}
					if (_progress != null)
					{
						_progress.Dispose();
						_progress = null;
					}
				}

				_disposed = true;
			}

			base.Dispose(disposing);
		}
	}
}
