/*
 * Shows the signed-in user's profile and a QR code carrying their name, pincode and a keyed hash.
 * Start runs the base login setup, subscribes to user-info change messages on the main thread, and
 * fills the profile if the user is already logged in. Both paths go through SetupUserInfo, which
 * generates the QR image and then sets the bindable Name, Company, Position, ThumbnailUrl and
 * QrCodeImage properties. Commands open the privacy page, the login web flow and the
 * contact-sharing screen.
 */
using System;
using System.Windows.Input;
using Events.Conference;
using Events.Plugins.QrScanner;
using Events.Components.Util;
using Events.Utils;
using Events.Utils.Messaging;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Messenger;

namespace Events.ViewModels
{
	public class MyProfileViewModel : MyOfficeViewModel.MyOfficeSubViewModel, ILoginRequired
	{
		#region Private vars

		/// <summary>
		/// Used as the HMAC key in GenerateQrContent, so changing it changes every hash placed in
		/// the QR code.
		/// </summary>
		private const string QrKey = "QR_KEY_PLACEHOLDER";

		private readonly IMvxMessenger _messenger;
		private readonly IConferenceManager _conferenceManager;
		private readonly IQRGenerator _qrGenerator;
		private readonly ICryptoService _cryptoService;

		/// <summary>
		/// Kept in a field because MvvmCross messenger subscriptions are weak by default and end
		/// once the token is collected.
		/// </summary>
		private MvxSubscriptionToken _userInfoChangedSubscription;
		private string _name;
		private string _company;
		private string _position;
		private string _thumbnailUrl;
		private bool _isLoadingQrCode;
		private PlatformBridge.Image _qrCodeImage;

		#endregion

		#region Init

		public MyProfileViewModel(IMvxMessenger messenger, IConferenceManager conferenceManager, 
		                          Services.Login.ILoginService loginService, IQRGenerator qrGenerator,
		                          ICryptoService cryptoService) : base(loginService)
		{
			_messenger = messenger;
			_conferenceManager = conferenceManager;
			_qrGenerator = qrGenerator;
			_cryptoService = cryptoService;

			ShowPrivacyCommand = new MvxCommand(OpenPrivacyPolicy);
			// Opens the login web page built for the current conference, through the base class
			// helper.
			ShowLoginCommand = new MvxCommand(
			    () => PerformLoginByFlowResource(conference => new NetworkingUriComposer(conference).MyOfficeLogin(conference.Id)));
			ShareContactsCommand = new MvxCommand(ShareContacs);
		}

		public override void Start()
		{
			base.Start();
			_userInfoChangedSubscription = _messenger.SubscribeOnMainThread<UserInfoChangedMessage>(OnUserInfoChanged);

			// IsLoggedIn has already been set by base.Start at this point, so the profile is
			// filled only for a fully authenticated user.
			if (IsLoggedIn)
			{
				SetupUserInfo(CurrentUserInfo);
			}

			Title = Strings.Title_MyProfile;
		}

		private void OnUserInfoChanged(UserInfoChangedMessage message)
		{
			// A null new value, as after logout, is ignored, and the previous profile values stay
			// on screen.
			if (message.UserInfoAfter == null)
			{
				return;
			}

			SetupUserInfo(message.UserInfoAfter);
		}

		private async void SetupUserInfo(Services.Login.IUserInfo userInfo)
		{
		    var userData = GenerateQrContent(userInfo);

            var qrOptions = new QRGeneratorOptions
		    {
		        Width = 250,
		        Height = 250,
		        BackgroundColor = MvxColors.White,
		        MainColor = (MvxColor)MvxColors.Black.Clone()
		    };
		    // The text properties are set only after the image is ready, so the whole profile
		    // updates together.
		    var imageRef = await _qrGenerator.GenerateQRCode(userData, qrOptions);

            // A missing last name leaves a trailing space: FirstName "A" with LastName null gives
            // "A ".
            Name = $"{userInfo.FirstName} {userInfo.LastName}";
            Company = userInfo.Company;
            Position = userInfo.Position;
            ThumbnailUrl = userInfo.ThumbnailUrl;

            QrCodeImage = imageRef;
		}

		protected override int ConferenceId => _conferenceManager.CurrentConference.Id;

		public string ShareContactsButtonTitle => Strings.MyOffice_shareContactsButtonTitle;

		#endregion

		#region Commands impl

		private void OpenPrivacyPolicy()
		{
			const string privacyPolicyUrl = "https://vendor.example/privacy/";
			var bundle = UniversalWebViewModel.CreateViewModelParametersBundle(
				WebViewResource.FromUri(privacyPolicyUrl), PrivacyPolicy);
			ShowViewModel<UniversalWebViewModel>(bundle);
		}

		private void ShareContacs()
		{
		    ShowViewModel<ShareContactsViewModel>();
		}

		private string GenerateQrContent(Services.Login.IUserInfo user)
		{
		    var encoding = System.Text.UTF8Encoding.UTF8;
		    // Each HMAC byte becomes two hex digits joined by dashes; with the dashes removed, the
		    // first 20 characters are the first 10 bytes. The message is the pincode followed
		    // directly by the conference id, so pincode "12" and id 3 give "123".
		    var hash = BitConverter.ToString(
		            _cryptoService.HMACSHA1(encoding.GetBytes(QrKey),
		            encoding.GetBytes($"{user.Pincode}{user.ConferenceId}")))
		        .Replace("-", string.Empty).Substring(0, 20);
		    // The QR text is name, pincode and hash separated by commas, for example "A B,1234,"
		    // followed by the 20 hex characters.
		    return $"{user.FirstName} {user.LastName},{user.Pincode},{hash}";
		}

		public ICommand ShowLoginCommand { get; }
		public ICommand ShowPrivacyCommand { get; }
		public ICommand ShareContactsCommand { get; }

		#endregion

		#region MyOfficeSubViewModel properties

		public override string SubModelTitle() => Title;
		public override MyOfficeViewModel.MyOfficeSubModelType SubModelType() => MyOfficeViewModel.MyOfficeSubModelType.Profile;

		/// <summary>
		/// The profile tab is shown only while IsLoggedIn is true.
		/// </summary>
		public override bool IsSubmodelVisible() => IsLoggedIn;

		#endregion

		#region ViewModel properites

		/// <summary>
		/// Each setter in this region raises a change notification only when the value actually
		/// changes.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set
			{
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

		/// <summary>
		/// Compared by reference, since Image defines no equality, so each newly generated image
		/// raises a notification.
		/// </summary>
		public PlatformBridge.Image QrCodeImage
		{
			get { return _qrCodeImage; }
			set
			{
				if (_qrCodeImage == value)
				{
					return;
				}

				_qrCodeImage = value;
				RaisePropertyChanged(() => QrCodeImage);
			}
        }

		public string PrivacyPolicy => Strings.MyOffice_privacyPolicy;

	    #endregion
	}
}
