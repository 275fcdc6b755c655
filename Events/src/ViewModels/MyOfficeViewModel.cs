/*
 * Backs the "my office" screen for a logged-in user. Start subscribes to user-info change messages
 * on the main thread, and fills in the profile if the user is already logged in. Each fill copies
 * the name, company, position and thumbnail, then asynchronously builds a QR code image from a
 * keyed hash of the user's pincode and conference. The commands open web views for profile
 * editing, the privacy policy and login, or move to contact sharing.
 */
using System;
using System.Text;
using System.Windows.Input;
using Events.Components.Diagnostics;
using Events.Components.Util;
using Events.Conference;
using Events.Plugins.QrScanner;
using Events.PlatformBridge;
using Events.Services.Login;
using Events.Utils.Messaging;
using Events.Components.Impl;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Events.Utils;

namespace Events.ViewModels
{
	public class MyOfficeViewModel : LoginRequiredViewModel
	{
		private readonly IMvxMessenger _messenger;
		private readonly IConferenceManager _conferenceManager;
		private readonly IQRGenerator _qrGenerator;
		private readonly ICryptoService _cryptoService;

		private MvxSubscriptionToken _userInfoChangedSubscription;
		private string _name;
		private string _company;
		private string _position;
		private string _thumbnailUrl;
		private bool _isLoadingQrCode;
		private Image _qrCodeImage;

		public MyOfficeViewModel(IMvxMessenger messenger, 
			IConferenceManager conferenceManager, 
			ILoginService loginService,
			IQRGenerator qrGenerator,
			ICryptoService cryptoService
		) : base(loginService)
		{
			_messenger = messenger;
			_conferenceManager = conferenceManager;
			_qrGenerator = qrGenerator;
			_cryptoService = cryptoService;
			ShowEditProfileCommand = new MvxCommand(EditProfile);
			ShowPrivacyCommand = new MvxCommand(OpenPrivacyPolicy);
			// The login resource is built from whatever conference the base class passes to the
			// callback, using that conference's id.
			ShowLoginCommand = new MvxCommand(() => PerformLoginByFlowResource(conference => new NetworkingUriComposer(conference).MyOfficeLogin(conference.Id)));
			ShareContactsCommand = new MvxCommand(ShareContacs);
		}

		public void Init(string title)
		{
			Title = title;
		}

		/// <summary>
		/// Read from the conference manager on every access, so it follows conference switches.
		/// </summary>
		protected override int ConferenceId
		{
			get { return _conferenceManager.CurrentConference.Id; }
		}

		public override void Start()
		{
			base.Start();
			// The subscription is made before the initial fill, so later changes are picked up
			// even when the user is not logged in yet.
			_userInfoChangedSubscription = _messenger.SubscribeOnMainThread<UserInfoChangedMessage>(OnUserInfoChanged);
			if (IsLoggedIn)
			{
				SetupUserInfo(CurrentUserInfo);
			}
		}

		private void OnUserInfoChanged(UserInfoChangedMessage message)
		{
			// A change with no resulting user info is ignored, and the previous values stay on
			// screen.
			if (message.UserInfoAfter == null)
			{
				return;
			}
			SetupUserInfo(message.UserInfoAfter);
		}

		private async void SetupUserInfo(IUserInfo userInfo)
		{
			// For example, "Ann" and "Lee" give "Ann Lee"; a null part concatenates as empty,
			// leaving a stray space.
			Name = userInfo.FirstName + " " + userInfo.LastName;
			Company = userInfo.Company;
			Position = userInfo.Position;
			ThumbnailUrl = userInfo.Thumbnail;

			var content = GenerateQrContent(userInfo);
			// The QR image is requested at a fixed 200 by 200 size.
			var qrOptions = new QRGeneratorOptions { Height = 200, Width = 200, Content = content };

			// The flag is cleared after the await whether generation succeeds or fails, because
			// the catch swallows the exception; on failure QrCodeImage keeps its previous value.
			IsLoadingQrCode = true;
			try
			{
				QrCodeImage = await _qrGenerator.Generate(qrOptions);
			}
			catch (Exception e)
			{
				// The failure is only reported as a diagnostic message with the full exception
				// text; nothing is shown to the user.
				_messenger.Publish(new KibanaTextMessage(this, $"Cannot get QR code: {e.ToString()}"));
			}
			IsLoadingQrCode = false;
		}

		public string ShareContactsButtonTitle
		{
			get
			{
				return Strings.MyOffice_shareContactsButtonTitle;
			}
		}

		private void EditProfile()
		{
			var conference = _conferenceManager.CurrentConference;

			// Uses the same argument layout as OpenPrivacyPolicy, except that the fifth flag is
			// true here and the URI comes from the current conference.
			var bundle = UniversalWebViewModel.CreateViewModelParametersBundle(
				new NetworkingUriComposer(conference).MyOfficeProfile(conference.Id),
				Strings.Title_EditProfile,
				null, false, true, null,
				WebViewImageType.Back,
				true, null
			);
			ShowViewModel<UniversalWebViewModel>(bundle);
		}

		private void OpenPrivacyPolicy()
		{
			var bundle = UniversalWebViewModel.CreateViewModelParametersBundle(
				WebViewResource.FromUri("https://vendor.example/privacy/"),
				PrivacyPolicy,
				null, false, false, null,
				WebViewImageType.Back,
				true, null
			);
			ShowViewModel<UniversalWebViewModel>(bundle);
		}

		private void ShareContacs()
		{
			ShowViewModel<ShareContactsViewModel>();
		}

		private string GenerateQrContent(IUserInfo user)
		{
			var enc = Encoding.UTF8;
			// HMAC-SHA1 over the UTF-8 pincode directly followed by the conference id (pincode
			// "1234" and id 56 give "123456"). BitConverter yields dash-separated hex pairs;
			// dropping the dashes leaves 40 hex characters, and the first 20 of them (10 bytes)
			// are kept.
			var hashString = BitConverter.ToString(_cryptoService.HMACSHA1(enc.GetBytes("QR_HMAC_KEY_PLACEHOLDER"), enc.GetBytes($"{user.Pincode}{user.ConferenceId}"))).Replace("-", String.Empty).Substring(0, 20);
			// Produces comma-separated content such as "Ann Lee,1234,<20 hex chars>".
			var content = $"{user.FirstName} {user.LastName},{user.Pincode},{hashString}";
			return content;
		}

		public string Name
		{
			get { return _name; }
			set
			{
				// String equality compares by value, so assigning the same text raises no change
				// notification.
				if (_name == value)
				{
					return;
				}
				_name = value;
				RaisePropertyChanged(() => Name);
			}
		}

		public string Company
		{
			get { return _company; }
			set
			{
				if (_company == value)
				{
					return;
				}
				_company = value;
				RaisePropertyChanged(() => Company);
			}
		}

		public string Position
		{
			get { return _position; }
			set
			{
				if (_position == value)
				{
					return;
				}
				_position = value;
				RaisePropertyChanged(() => Position);
			}
		}

		public string ThumbnailUrl
		{
			get { return _thumbnailUrl; }
			set
			{
				if (_thumbnailUrl == value)
				{
					return;
				}
				_thumbnailUrl = value;
				RaisePropertyChanged(() => ThumbnailUrl);
			}
		}

		public bool IsLoadingQrCode
		{
			get { return _isLoadingQrCode; }
			set
			{
				if (_isLoadingQrCode == value)
				{
					return;
				}
				_isLoadingQrCode = value;
				RaisePropertyChanged(() => IsLoadingQrCode);
			}
		}

		public Image QrCodeImage
		{
			get { return _qrCodeImage; }
			set
			{
				// Reference comparison means a new image instance always raises a notification,
				// even if its content is identical.
				if (ReferenceEquals(_qrCodeImage, value))
				{
					return;
				}
				_qrCodeImage = value;
				RaisePropertyChanged(() => QrCodeImage);
			}
		}

		public string PrivacyPolicy
		{
			get { return Strings.MyOffice_privacyPolicy; }
		}

		public ICommand ShowLoginCommand { get; }

		public ICommand ShowPrivacyCommand { get; }

		public ICommand ShowEditProfileCommand { get; }

		public ICommand ShareContactsCommand { get; }
	}
}
