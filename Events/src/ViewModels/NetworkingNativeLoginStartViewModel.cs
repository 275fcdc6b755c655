/*
 * Welcome screen model that offers a login to networking or a skip straight to the conference.
 * Both commands first set the conference preference under the start-from-login key to false. Login
 * then opens a web view on the networking startup login address for this conference. Skip shows
 * the main menu and raises NavigationRequested. StartServices and StopServices pass straight
 * through to the Bluetooth notification service.
 */
using Events.Components;
using Events.Components.Impl;
using Events.Components.Util;
using Events.Services.Localization;
using MvvmCross.Core.ViewModels;
using System;
using Events.Services;
using Events.Conference;
using System.Windows.Input;

namespace Events.ViewModels
{
	public class NetworkingNativeLoginStartViewModel : BaseViewModel
	{
		const string ShouldStartFromLoginKey = "appstart#shouldStartFromLogin";

		private readonly IConference _conference;
		private readonly IComponentManager _componentManager;
		private readonly ICultureInfoProvider _cultureProvider;
		private readonly IBluetoothNotificationService _bluetothNotificationService;

		private MvxCommand _loginCommand;
		private MvxCommand _skipCommand;

		public NetworkingNativeLoginStartViewModel (IConference conference, ICultureInfoProvider cultureProvider, IComponentManager componentManager, IBluetoothNotificationService bluetothNotificationService)
		{
			_conference = conference;
			_cultureProvider = cultureProvider;
			_componentManager = componentManager;
			_bluetothNotificationService = bluetothNotificationService;
		}

		public event EventHandler NavigationRequested;

		public void StartServices ()
		{
			_bluetothNotificationService.Start ();
		}

		public void StopServices ()
		{
			_bluetothNotificationService.Stop ();
		}

		public IConference Conference { get { return _conference; } }

		public string ConferenceTitle { get { return _conference.Settings.Title; } }

		public string LoginButtonText { get { return Strings.Networking_welcome_signup; } }
		public string SkipButtonText { get { return Strings.Networking_welcome_skip; } }

		public string WelcomeText
		{
			get
			{
				// Networking takes priority over MyOffice when both components are enabled; when
				// neither is enabled, the text is empty.
				if (_componentManager.IsUIComponentEnabled ("Networking"))
				{
					return Strings.Networking_welcome_description;
				}
				else if (_componentManager.IsUIComponentEnabled ("MyOffice"))
				{
					return Strings.MyOffice_welcome_description;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		public ICommand LoginCommand
		{
			get
			{
				// Created lazily once and reused afterwards, so every read of the property returns
				// the same command instance.
				_loginCommand = _loginCommand ?? new MvxCommand (Login);
				return _loginCommand;
			}
		}

		public ICommand SkipCommand
		{
			get
			{
				_skipCommand = _skipCommand ?? new MvxCommand (SkipAndOpenConference);
				return _skipCommand;
			}
		}

        private void Login()
		{
			// Stored before navigating, so the flag is cleared even if showing the web view fails.
			_conference.PreferencesStore.PutPreference (ShouldStartFromLoginKey, false);

			var uriComposer = new NetworkingUriComposer (_conference);
			// The login URI is built from the conference id. The last argument is formatted from
			// the first-login title, so a title of Login gives Networking: "Login".
			var bundle = UniversalWebViewModel.CreateViewModelParametersBundle (uriComposer.StartupLogin (_conference.Id), Strings.Title_firstLogin, null, false, true,
				null, WebViewImageType.Back, true, string.Format("Networking: \"{0}\"", Strings.Title_firstLogin));

			ShowViewModel<UniversalWebViewModel> (bundle);
		}

		private void SkipAndOpenConference ()
		{
			_conference.PreferencesStore.PutPreference (ShouldStartFromLoginKey, false);
			// The main menu is shown before NavigationRequested is raised. When nothing has
			// subscribed, the event is skipped.
			ShowViewModel<MainMenuViewModel>();
			if(NavigationRequested != null)
			{
				NavigationRequested.Invoke(this, EventArgs.Empty);
			}
		}

		public override string ScreenName { get { return "Networking start screen (hands)"; } }
	}
}
