/*
 * Full-screen portrait screen where the user types a PIN to open a conference, showing a progress
 * dialog for the view model's current OpeningStage. Focus is kept on a background layout, so the
 * PIN field only takes focus when the user taps it. Touches on the screen hide the keyboard, and
 * the keyboard's Go action runs OpenByPinCommand. The focus and editor handlers are attached in
 * OnResume and detached in OnPause, so they are active only while the screen is in the foreground.
 * The activity owns the progress dialog and releases it when destroyed.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Platform;
using MvvmCross.Binding.BindingContext;
using Events.Android.Controls;
using Events.Android.Utils;
using Events.ViewModels;

namespace Events.Android.Views
{
    [Activity(Theme = "@style/Theme.Bravodor.FullScreen",
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop)]
    internal sealed class StartScanView : BaseActivity<StartScanViewModel>
    {
        /// <summary>
        /// Last stage received from the binding; the setter compares against it so that a repeated
        /// value keeps the current dialog.
        /// </summary>
        private OpenConferenceStage _openingStage;
        /// <summary>
        /// At most one dialog at a time; null when the current stage shows none.
        /// </summary>
        private ProgressDialog _progressDialog;

        [InjectView(Resource.Id.scanpinview_pin)]
        private EditText _pinEditText;

        [InjectView(Resource.Id.scanpinview_background)]
        private FrameLayout _dummyLayout;

        public StartScanView()
        { }

        protected override void OnCreate(Bundle bundle)
        {
            // On Lollipop and later the layout draws behind the status bar; the window flags are
            // set before the content view is created.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.AddFlags(WindowManagerFlags.LayoutInScreen);
                Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.LayoutStable
                                                    | SystemUiFlags.LayoutFullscreen);
            }

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.scan_pin);

            // Fills the InjectView fields from the layout, so it must come after SetContentView
            // and before either field is used.
            Cheeseknife.Inject(this);

            // Focusing the background keeps the PIN field from taking focus and opening the
            // keyboard at start.
            _dummyLayout.RequestFocus();

            // Caps the PIN at 6 characters; SetFilters replaces any filters the field already had.
            using (var filter = new InputFilterLengthFilter(6))
            {
                _pinEditText.SetFilters(new IInputFilter[] { filter });
            }
        }

        protected override void OnDestroy()
        {
            // Dismissed before disposal so the dialog's window does not outlive the activity.
            if (_progressDialog != null)
            {
                _progressDialog.Dismiss();
                _progressDialog.Dispose();
                _progressDialog = null;
            }

            Cheeseknife.Reset(this);
            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();

            var viewModel = ViewModel;
            if (viewModel != null)
            {
                // Re-raising every property refreshes the bindings, including OpeningStage, after
                // returning to the screen.
                viewModel.RaiseAllPropertiesChanged();
            }

            // Paired with the removals in OnPause so that repeated resumes do not attach the
            // handlers twice.
            _pinEditText.FocusChange += OnPinFocusChanged;
            _pinEditText.EditorAction += OnPinEditorAction;

            _dummyLayout.RequestFocus();
        }

        protected override void OnPause()
        {
            _pinEditText.FocusChange -= OnPinFocusChanged;
            _pinEditText.EditorAction -= OnPinEditorAction;
            base.OnPause();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Bound when the view model is attached; from then on, each OpeningStage change
            // reaches the setter below.
            this.CreateBindingSet<StartScanView, StartScanViewModel>().Bind()
                .For(view => view.OpeningStage).To(viewModel => viewModel.OpeningStage)
                .Apply();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Any touch that reaches the activity hides the keyboard and moves focus off the PIN
            // field.
            KeyboardUtils.HideKeyboard(this);
            _dummyLayout.RequestFocus();

            return base.OnTouchEvent(e);
        }

        public OpenConferenceStage OpeningStage
        {
            get { return _openingStage; }
            set
            {
                if (_openingStage != value)
                {
                    // The old dialog is dismissed before the new one is chosen, so dialogs never
                    // stack; for example, LoadingConference to OpeningCamera swaps the loading
                    // dialog for the camera dialog, and any other stage leaves none.
                    if (_progressDialog != null)
                    {
                        _progressDialog.Dismiss();
                        _progressDialog.Dispose();
                    }
                    switch (value)
                    {
                        case OpenConferenceStage.LoadingConference:
                            _progressDialog = ProgressDialog.Show(this, null, Strings.ScanQR_Loading);
                            break;
                        case OpenConferenceStage.OpeningCamera:
                            _progressDialog = ProgressDialog.Show(this, null, Strings.ScanQR_cameraLaunchingProgress);
                            break;
                        default:
                            _progressDialog = null;
                            break;
                    }
                    _openingStage = value;
                }
            }
        }

        private void OnPinEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Only Go is consumed; other actions are marked unhandled so the field keeps its
            // default behavior.
            if (e.ActionId == ImeAction.Go)
            {
                KeyboardUtils.HideKeyboard(this);
                _dummyLayout.RequestFocus();
                // Runs after the keyboard is hidden and focus has moved off the field.
                ViewModel.OpenByPinCommand.Execute(null);

                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void OnPinFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            // Mirrors the field's focus into the view model.
            ViewModel.IsEditingPinCode = e.HasFocus;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the dialog if OnDestroy has not already done so; setting it to null
            // prevents a second disposal.
            if (_progressDialog != null)
            {
                _progressDialog.Dispose();
                _progressDialog = null;
            }
            base.Dispose(disposing);
        }
    }
}
