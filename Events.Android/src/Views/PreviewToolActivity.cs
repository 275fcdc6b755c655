/*
 * Full-screen portrait activity that lets the user open a conference by typing a PIN or by
 * scanning a QR code. The scan button first requests camera permission. The result arrives through
 * the permissions source, which is subscribed between OnStart and OnStop, and only a full grant
 * runs StartScanCommand, bound from the view model. The view model's OpeningStage is bound back to
 * this activity and drives a progress dialog. OnResume and OnPause pair the PIN field and
 * culture-change subscriptions, so each handler is attached once per visible period.
 */
namespace Events.Android.Views
{
  using System.Linq;
  using System.Windows.Input;

  using Events.ViewModels;
  
  using global::Android.Widget;
  using global::Android.Support.V7.Widget;

  using Com.Lilarcor.Cheeseknife;
  
  using MvvmCross.Platform;

  using MvvmCross.Binding.BindingContext;

  using Events.Android.App.Permissions;
  using Events.Services.Alert;

  [global::Android.App.Activity(Theme = "@style/Theme.Bravodor.FullScreen", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = global::Android.Content.PM.LaunchMode.SingleTop)]
  internal sealed class PreviewToolActivity : BaseAppCompatActivity<StartScanViewModel>
  {
    /// <summary>
    /// Request code that ties a permissions result to the QR scan request.
    /// </summary>
    private const short ScanQrPermissionTag = 10443;

    private OpenConferenceStage _openingStage;
    private global::Android.App.ProgressDialog _progressDialog;

    [InjectView(Resource.Id.edit_pin)]
    private EditText _pinEditText;
    [InjectView(Resource.Id.dummy)]
    private FrameLayout _dummyLayout;
    [InjectView(Resource.Id.btn_scan_qr)]
    private AppCompatButton _scanButton;
    [InjectView(Resource.Id.btn_submit)]
    private AppCompatButton _submitButton;
    [InjectView(Resource.Id.btn_scan_qr)]
    private AppCompatButton _scanQrButton;
    [InjectView(Resource.Id.js_user_policy)]
    private TextView _userPolicyText;
    [InjectView(Resource.Id.js_open_past_conf)]
    private TextView _lastOpenedText;

    public PreviewToolActivity()
    {

    }

    /// <summary>
    ///   Called when the activity is being created.
    /// </summary>
    /// <param name="bundle">Bundle.</param>
    protected override void OnCreate(global::Android.OS.Bundle bundle)
    {
      // On Lollipop and later, the layout extends behind the system bars and the window draws
      // their backgrounds.
      if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.Lollipop)
      {
        Window.AddFlags(global::Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
        Window.AddFlags(global::Android.Views.WindowManagerFlags.LayoutInScreen);

        Window.DecorView.SystemUiVisibility = (global::Android.Views.StatusBarVisibility)
                                            (global::Android.Views.SystemUiFlags.LayoutStable
                                           | global::Android.Views.SystemUiFlags.LayoutFullscreen);
      }

      base.OnCreate(bundle);
      SetContentView(Resource.Layout.fragment_scanqr);
      
      // Fills the fields marked InjectView, so no code below may touch them before this call.
      Cheeseknife.Inject(this);

      _scanButton.Click += ScanButtonClicked;

      // Focus is parked on the placeholder layout so the PIN field does not start focused.
      _dummyLayout.RequestFocus();

      var bindingSet = this.CreateBinding();
      // StartScanCommand on this activity receives the view model's command, which
      // OnPermissionsResult runs after a grant.
      bindingSet.For(v => v.StartScanCommand).To<StartScanViewModel>(vm => vm.StartScanCommand);
      bindingSet.Apply();

      // Caps the PIN input at 6 characters.
      using (var lengthFilter = new global::Android.Text.InputFilterLengthFilter(6))
      {
        _pinEditText.SetFilters(new global::Android.Text.IInputFilter[] { lengthFilter });
      }

      LoadStringResources();
    }
    
    /// <summary>
    /// Does not scan directly. Scanning continues in OnPermissionsResult once the user answers the
    /// request.
    /// </summary>
    private void ScanButtonClicked(object sender, System.EventArgs e)
    {
      this.RequestPermissions(
        ScanQrPermissionTag, 
        new RuntimePermissions(Strings.Permissions_qrCameraTitle, Strings.Permissions_qrCameraExplanation, RuntimePermission.Camera)
      );
    }
    
    private void OnPermissionsResult(object sender, PermissionsRequestResultEventArgs e)
    {
      if (e.RequestCode.Equals(ScanQrPermissionTag))
      {
        // Every requested permission must be granted; LINQ All also returns true for an empty
        // result set.
        if (e.Results.All(p => p.Value == global::Android.Content.PM.Permission.Granted))
        {
          StartScanCommand.Execute(null);
        }
        else
        {
          // Any denial schedules a dialog with a single OK button instead of scanning.
          AlertService.Instance.Schedule(
            new DialogAlert
              .Builder(Strings.Permissions_qrCameraDeniedTitle, Strings.Permissions_qrCameraDeniedMessage)
              .WithPositive(Strings.Common_OK)
              .Build()
            );
        }
      }
    }

    /// <summary>
    ///   The command to scan a QR code.
    /// </summary>
    public ICommand StartScanCommand { get; set; }

    protected override void OnDestroy()
    {
      // Closes any open progress dialog before the activity is torn down.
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
      
      // Pushes every view model property to the bindings again before the handlers below are
      // attached.
      ViewModel?.RaiseAllPropertiesChanged();

      _pinEditText.FocusChange += OnPinFocusChanged;
      _pinEditText.EditorAction += OnPinEditorAction;

      _dummyLayout.RequestFocus();

      ViewModel.CultureChanged += OnCultureChanged;
    }

    private void LoadStringResources()
    {
      _pinEditText.Hint = Strings.ScanQR_PinInput;
      _submitButton.Text = Strings.ScanQR_PinOpen;
      _scanQrButton.Text = Strings.ScanQR_BtnScan;
      _userPolicyText.Text = Strings.ScanQR_UsePolicy;
      _lastOpenedText.Text = Strings.ScanQR_lastOpened;
    }

    private void OnCultureChanged(object sender, BaseViewModel.CultureChangedEventArgs e)
    {
      LoadStringResources();
    }

    /// <summary>
    /// Removes exactly the handlers OnResume added, so repeated resume and pause cycles do not
    /// stack duplicates.
    /// </summary>
    protected override void OnPause()
    {
      _pinEditText.FocusChange -= OnPinFocusChanged;
      _pinEditText.EditorAction -= OnPinEditorAction;

      ViewModel.CultureChanged -= OnCultureChanged;

      base.OnPause();
    }
    
    protected override void OnStart()
    {
      base.OnStart();

      // The permission result handler is attached only while the activity is started.
      Mvx.Resolve<IPermissionsRequestResultSource>().PermissionsRequestResultReceived += this.OnPermissionsResult;
    }
    
    protected override void OnStop()
    {
      Mvx.Resolve<IPermissionsRequestResultSource>().PermissionsRequestResultReceived -= this.OnPermissionsResult;

      base.OnStop();
    }

    protected override void OnViewModelSet()
    {
      base.OnViewModelSet();

      var set = this.CreateBindingSet<PreviewToolActivity, StartScanViewModel>();
      set.Bind().For(view => view.OpeningStage).To(viewModel => viewModel.OpeningStage);
      set.Apply();
    }

    /// <summary>
    /// A touch not consumed by a child hides the keyboard and moves focus off the PIN field.
    /// Through OnPinFocusChanged, that tells the view model that PIN editing stopped.
    /// </summary>
    public override bool OnTouchEvent(global::Android.Views.MotionEvent e)
    {
      Utils.KeyboardUtils.HideKeyboard(this);
      _dummyLayout.RequestFocus();

      return base.OnTouchEvent(e);
    }

    public OpenConferenceStage OpeningStage {
      get { return _openingStage; }
      // Setting the same stage again does nothing, so the dialog is not reopened. A change closes
      // the current dialog, then opens a new one for Processing or Camera; None leaves no dialog.
      set {
        if (_openingStage != value)
        {
          if (_progressDialog != null)
          {
            _progressDialog.Dismiss();
            _progressDialog.Dispose();
          }

          switch (value)
          {
            case OpenConferenceStage.Processing:
              _progressDialog = global::Android.App.ProgressDialog.Show(this, null, Strings.ScanQR_Loading);
              break;
            case OpenConferenceStage.Camera:
              _progressDialog = global::Android.App.ProgressDialog.Show(this, null, Strings.ScanQR_cameraLaunchingProgress);
              break;
            case OpenConferenceStage.None:
              _progressDialog = null;
              break;
          }

          _openingStage = value;
        }
      }
    }

    private void OnPinEditorAction(object sender, TextView.EditorActionEventArgs e)
    {
      // Only the Go action opens the conference by PIN and is marked handled; any other editor
      // action is left to default handling.
      if (e.ActionId == global::Android.Views.InputMethods.ImeAction.Go)
      {
        Utils.KeyboardUtils.HideKeyboard(this);
        _dummyLayout.RequestFocus();
        ViewModel.OpenByPinCommand.Execute(null);

        e.Handled = true;
      }
      else
      {
        e.Handled = false;
      }
    }

    private void OnPinFocusChanged(object sender, global::Android.Views.View.FocusChangeEventArgs e)
    {
      ViewModel.IsEditingPinCode = e.HasFocus;
    }

    /// <summary>
    /// Frees the dialog wrapper if OnDestroy has not already done so.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (_progressDialog != null)
      {
        _progressDialog.Dispose();
        _progressDialog = null;
      }

      base.Dispose(disposing);
    }
  }
}
