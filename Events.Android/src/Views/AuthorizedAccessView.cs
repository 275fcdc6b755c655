/*
 * Activity where the user opens an event by PIN or by scanning a QR code. The view model's
 * OpeningStage is bound to a progress dialog, and the scan command runs only after camera
 * permission is granted. Event handlers are attached and detached in matching lifecycle pairs:
 * OnResume with OnPause, and OnStart with OnStop. Views come from Cheeseknife injection, so they
 * are only usable after OnCreate has injected them.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Android.App.Permissions;
using Events.Services.Alert;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using Events.Android.Misc;
using Events.Android.Permissions;
using Events.Android.Utils;

namespace Events.Android.Views
{
	[Activity(Theme = "@style/Theme.Bravodor.FullScreen", ScreenOrientation = ScreenOrientation.Portrait)]
	[global::Android.Runtime.Register("events.android.AuthorizedAccessView")]
	internal sealed class AuthorizedAccessView : BaseAppCompatActivity<AuthorizedAccessViewModel>, View.IOnFocusChangeListener
	{
		/// <summary>
		/// Bundle key used to keep the typed PIN across activity recreation.
		/// </summary>
		const string KeyPinText = "events.android.AuthorizedAccessView#pinText";

		/// <summary>
		/// The last stage applied to the UI. The OpeningStage setter compares against it to skip
		/// repeated values.
		/// </summary>
		OpenConferenceStage _openingStage;
		ProgressDialog _progressDialog;

		[InjectView(Resource.Id.pinEditText)]
		EditText _pinEditText;

		[InjectView(Resource.Id.dummyLayout)]
		FrameLayout _dummyLayout;

		[InjectView(Resource.Id.submitButton)]
		AppCompatButton _submitButton;

		[InjectView(Resource.Id.scanQrButton)]
		AppCompatButton _scanQrButton;

		/// <summary>
		/// Request code for the camera permission. OnPermissionsResult compares it after a cast to
		/// short, so it must fit in 16 bits.
		/// </summary>
		const int ScanQrPermissionTag = 2103;

		static Func<System.Collections.Generic.KeyValuePair<RuntimePermission, Permission>, bool> ok;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// From API 21 the layout is drawn behind the status bar.
			if ((int)Build.VERSION.SdkInt >= 21) 
			{
				Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				Window.AddFlags(WindowManagerFlags.LayoutInScreen);
				Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.LayoutStable | SystemUiFlags.LayoutFullscreen);
			}

			SetContentView(Resource.Layout.authorized_access);

			// Must follow SetContentView, because injection looks the fields up in the inflated
			// layout.
			Cheeseknife.Inject(this);
			// Focus is parked on the dummy layout so the PIN field does not take focus and open
			// the keyboard on start.
			_dummyLayout.RequestFocus();

			// Limits the PIN to 20 characters, and rejects any insertion that contains a
			// non-alphanumeric character.
			_pinEditText.SetFilters(new IInputFilter[] 
			{ 
				new InputFilterLengthFilter(20),
				new OnlyLetterAndDigitInputFilter()
			});

			_pinEditText.OnFocusChangeListener = this;

			LoadStringResources();

			// Pulls the view model's scan command into ScanQRCommand, which OnPermissionsResult
			// executes.
			this.CreateBinding().For(v => v.ScanQRCommand).To((AuthorizedAccessViewModel vm) => vm.ScanQRCommand).Apply();
			_scanQrButton.Click += OnScanQRClick;
		}

		void OnScanQRClick(object sender, EventArgs e)
		{
			// The click only asks for camera permission; the scan starts from the permission
			// result.
			this.RequestPermissions(ScanQrPermissionTag, new Android.App.Permissions.RuntimePermissions(Strings.Permissions_qrCameraTitle, Strings.Permissions_qrCameraExplanation, RuntimePermission.Camera));
		}

		public ICommand ScanQRCommand { get; set; }

		protected override void OnDestroy()
		{
			if (_progressDialog != null)
			{
				_progressDialog.Dismiss();
				_progressDialog.Dispose();
				_progressDialog = null;
			}

			// Clears the injected view references after any dialog has been dismissed.
			Cheeseknife.Reset(this);

			base.OnDestroy();
		}

		protected override void OnResume()
		{
			base.OnResume();

			// Re-pushes every bound value so the screen matches the view model after returning to
			// the foreground.
			ViewModel?.RaiseAllPropertiesChanged();

			// Removed again in OnPause, so each handler is attached at most once while the
			// activity is in the foreground.
			_pinEditText.FocusChange += OnPinFocusChanged;
			_pinEditText.EditorAction += OnPinEditorAction;

			_dummyLayout.RequestFocus();

			ViewModel.Submited += OnSubmited;

			ViewModel.CultureChanged += OnCultureChanged;
		}

		void OnPermissionsResult(object sender, PermissionsRequestResultEventArgs e)
		{
			// The result source is shared, so only results for this activity's request code are
			// handled.
			if (e.RequestCode.Equals((short)ScanQrPermissionTag))
			{
				// Every requested permission must be granted. If the result set is empty, All
				// returns true and the scan runs.
				if (e.Results.All(p => p.Value == Permission.Granted))
				{
					ScanQRCommand.Execute(null);
				}
				else
				{
					AlertService.Instance.Schedule(
						new DialogAlert.Builder(
							Strings.Permissions_qrCameraDeniedTitle, Strings.Permissions_qrCameraDeniedMessage
						)
							.WithPositive(Strings.Common_OK)
							.Build()
					);
				}
			}
		}

		void LoadStringResources()
		{
			_pinEditText.Hint = Strings.ScanQR_PinInput;
			_submitButton.Text = Strings.ScanQR_PinOpen;
			_scanQrButton.Text = Strings.ScanQR_BtnScan;
		}

		void OnCultureChanged(object sender, BaseViewModel.CultureChangedEventArgs e)
		{
			LoadStringResources();
		}

		void OnSubmited(object sender, EventArgs e)
		{
			KeyboardUtils.HideKeyboard(this);
		}

		protected override void OnPause()
		{
			_pinEditText.FocusChange -= OnPinFocusChanged;
			_pinEditText.EditorAction -= OnPinEditorAction;

			ViewModel.CultureChanged -= OnCultureChanged;

			ViewModel.Submited -= OnSubmited;

			base.OnPause();
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The navigation and permission subscriptions span OnStart to OnStop, so results that
			// arrive while the activity is paused but still visible are handled.
			ViewModel.NavigationRequested += OnViewModelNavigatingToNextPage;

			Mvx.Resolve<IPermissionsRequestResultSource>().PermissionsRequestResultReceived += OnPermissionsResult;
		}

		void OnViewModelNavigatingToNextPage(object sender, EventArgs arg)
		{
			// When the view model navigates onward, this activity closes itself.
			Finish();
		}

		protected override void OnStop()
		{
			Mvx.Resolve<IPermissionsRequestResultSource>().PermissionsRequestResultReceived -= OnPermissionsResult;

			ViewModel.NavigationRequested -= OnViewModelNavigatingToNextPage;

			base.OnStop();
		}

		protected override void OnViewModelSet()
		{
			base.OnViewModelSet();

			var set = this.CreateBindingSet<AuthorizedAccessView, AuthorizedAccessViewModel>();
			// Each change of the view model stage reaches the OpeningStage setter, which drives
			// the progress dialog.
			set.Bind().For(view => view.OpeningStage).To(viewModel => viewModel.OpeningStage);
			set.Apply();
		}

		/// <summary>
		/// Touching outside the field hides the keyboard and takes focus from the PIN, which also
		/// raises EndEditPinCode.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			KeyboardUtils.HideKeyboard(this);
			_dummyLayout.RequestFocus();
			return base.OnTouchEvent(e);
		}

		public OpenConferenceStage OpeningStage
		{
			get
			{
				return _openingStage;
			}
			set
			{
				if (_openingStage == value)
				{
					return;
				}
				else
				{
					// Opening and Scanning show a dialog that cannot be cancelled, and Waiting
					// hides it. Any other stage is stored without touching the dialog.
					switch (value)
					{
						case OpenConferenceStage.Opening:
							ShowProgress(Strings.ScanQR_Loading, false);
							break;

						case OpenConferenceStage.Scanning:
							ShowProgress(Strings.ScanQR_cameraLaunchingProgress, false);
							break;

						case OpenConferenceStage.Waiting:
							HideProgress();
							break;
					}

					_openingStage = value;
				}
			}
		}

		/// <summary>
		/// When cancellable is true, cancelling the dialog calls CancelLoading on the view model.
		/// Both callers here pass false.
		/// </summary>
		void ShowProgress(string message, bool cancellable = true)
		{
			_progressDialog = ProgressDialog.Show(this, null, message);

			_progressDialog.SetCancelable(cancellable);

			if (cancellable) 
			{
				_progressDialog.CancelEvent += (s, a) => {
					ViewModel.CancelLoading ();
				};
			}
		}

		void HideProgress()
		{
			if (_progressDialog != null)
			{
				_progressDialog.Dismiss();
			}   

			if (_progressDialog != null)
			{
				_progressDialog.Dispose();
			} 

			// Nulling the field lets HideProgress and OnDestroy run again without acting on a
			// dismissed dialog.
			_progressDialog = null;
		}

		void OnPinEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			// Only the Go key submits: the keyboard is hidden, focus is moved off the field, and
			// the submit command runs. Handled is set to true so the key is consumed.
			if (e.ActionId == global::Android.Views.InputMethods.ImeAction.Go) 
			{
				KeyboardUtils.HideKeyboard(this);
				_dummyLayout.RequestFocus();

				((ICommand)ViewModel.SubmitCommand).Execute(null);
				e.Handled = true;
			} 
			else 
			{
				e.Handled = false;
			}
		}

		void OnPinFocusChanged(object sender, View.FocusChangeEventArgs e)
		{
			// Tells the view model when PIN editing starts and ends.
			if (e.HasFocus) 
			{
				ViewModel.StartEditPinCode();
			}
			else 
			{
				ViewModel.EndEditPinCode();
			}
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			outState.PutString(KeyPinText, _pinEditText.Text);

			base.OnSaveInstanceState(outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			base.OnRestoreInstanceState(savedInstanceState);

			// Falls back to an empty string when no PIN was saved.
			_pinEditText.Text = savedInstanceState.GetString(KeyPinText, string.Empty);
		}

		void global::Android.Views.View.IOnFocusChangeListener.OnFocusChange(View v, bool hasFocus)
		{
			// When the PIN field gains focus, the caret moves to the end of its text.
			if ((v.Id == Resource.Id.pinEditText) && hasFocus)
			{
				EditText view = (EditText)v;
				view.SetSelection(view.Text.Length);
			}
		}
	}
}
