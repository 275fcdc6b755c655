/*
 * Base for view models whose state depends on full authentication for one conference. Start
 * subscribes to the login service's authorization and logout events, then reads the current user
 * info to set IsLoggedIn. Each event refreshes IsLoggedIn and calls a virtual hook that subclasses
 * override. Subclasses supply ConferenceId, which every user-info lookup uses.
 */
using System;
using Events.Components.Impl;
using Events.Components.Util;
using Events.Services.Login;
using Events.Utils;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
	public abstract class LoginRequiredViewModel : BaseViewModel
	{
		private readonly ILoginService _loginService;

		private bool _isLoggedIn;

		protected LoginRequiredViewModel(ILoginService loginService)
		{
			_loginService = loginService;
		}

		public override void Start()
		{
			base.Start();

			// The handler receives the view model as t and forwards to the private overloads; the
			// two lambdas give the code that adds and removes the event handler.
			this.SetAnyHandler(_loginService, (s, e) => s.AuthorizationComplete += e, (s, e) => s.AuthorizationComplete -= e,
			                        (t, s, e) => t.OnLoggedIn(s, e));

			this.SetAnyHandler(_loginService, (s, e) => s.LoggedOut += e, (s, e) => s.LoggedOut -= e, 
			                        (t, s, e) => t.OnLoggedOut(s, e));

		    var userInfo = _loginService.UserInfo(ConferenceId);
		    IsLoggedIn = IsFullyAuthenticated(userInfo);
		}

		private void OnLoggedIn(object sender, EventArgs e)
		{
		    // A user whose permissions are anything other than Full leaves IsLoggedIn false, and
		    // the OnLoggedIn hook is not called.
		    var userInfo = _loginService.UserInfo(ConferenceId);
		    IsLoggedIn = IsFullyAuthenticated(userInfo);
		    if (IsLoggedIn)
		    {
		        OnLoggedIn(userInfo);
		    }
		}

		private void OnLoggedOut(object sender, EventArgs e)
		{
		    IsLoggedIn = false;
		    // The hook runs on every logout event even if IsLoggedIn was already false, though the
		    // setter then raises no change notification.
		    OnLoggedOut();
		}

		private bool IsFullyAuthenticated(IUserInfo userInfo)
		{
		    return userInfo != null && userInfo.Permissions == UserPermissions.Full;
		}

		protected void PerformLoginByFlowResource(Func<Conference.IConference, WebViewResource> resourceFactory)
		{
			var conferenceId = ConferenceId;
			var conference = Conference.Conference.GetById(conferenceId);

			var bundle = UniversalWebViewModel
				.CreateViewModelParametersBundle(resourceFactory(conference), Strings.Title_firstLogin);
			ShowViewModel<UniversalWebViewModel>(bundle);
		}

		protected abstract int ConferenceId { get; }

		protected virtual void OnLoggedIn(IUserInfo userInfo)
		{
		}

		protected virtual void OnLoggedOut()
		{
		}

		public virtual bool IsLoggedIn 
		{
			get { return _isLoggedIn; }
			set
			{
				if (_isLoggedIn == value)
				{
					return;
				}

				_isLoggedIn = value;
				RaisePropertyChanged(() => IsLoggedIn);
			}
		}

		protected IUserInfo CurrentUserInfo
		{
			get
			{
				// Queried anew from the login service on each read, with no caching.
				return _loginService.UserInfo(ConferenceId);
			}
		}
	}
}
