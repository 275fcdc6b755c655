/*
 * Keeps per-conference login state, where a user counts as logged in exactly when the users
 * accessor holds user info for that conference. Every Authorize overload funnels into
 * AuthorizeInternal: calls with a pincode use the JavascriptSDK type with Full permissions, and
 * calls with a login type but no pincode get Initial permissions. Login stores a new UserInfo, may
 * connect chat, raises messages and the AuthorizationComplete event, then notifies remote user
 * events, analytics, favorites and questions sync. Logout works in the other direction: it deletes
 * the stored info, clears meetings, sends the logout event, disconnects chat, then raises
 * LoggedOut and its messages.
 */
using System;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using Events.Analytics;
using Events.AppSettings;
using Events.Conference;
using Events.Services.MobileServiceSync;
using Events.DAL;
using Events.Logging;
using Events.Data.Domain.Json;
using MvvmCross.Platform.Exceptions;
using Events.IOC;
using Events.Utils;
using Events.Domain.Entities;
using Events.Utils.Messaging;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.Platform;
using MvvmCross.Platform.Platform;
using Events.Utils.Threading;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Events.Components.Impl;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Events.Services.Login.Additional;
using Events.DAL.Accessors;
using Events.Services.Chat;

namespace Events.Services.Login
{
    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    internal sealed class LoginService : ILoginService
    {
        private readonly IAnalyticsService _analiticsService;
        private readonly IUserEventsSyncService _userEventsService;
        private readonly Services.Chat.IChatService _chatService;
        private readonly IMeetingAccessor _meetingAccessor;   
        private readonly IDeviceIdService _deviceIdService;
        private readonly IConferenceManager _conferenceManager;
        private readonly IMvxMessenger _messenger;
        private readonly IFavoriteEventsSyncService _favoriteEventsSyncService;
        private readonly IQuestionsSyncService _questionsSyncService;
        private readonly IUsersAccessor _usersAccessor;

        public LoginService
            (
                IAnalyticsService analiticsService,
                IUserEventsSyncService userEventsService,
                IConferenceManager conferenceManager,
                Services.Chat.IChatService chatService,
                IMeetingAccessor meetingAccessor,
                IDeviceIdService deviceIdService,
                IMvxMessenger messenger,
                IFavoriteEventsSyncService favoriteEventsSyncService,
                IQuestionsSyncService questionsSyncService,
                IUsersAccessor usersAccessor
            )
        {
            _analiticsService = analiticsService;
            _userEventsService = userEventsService;
            _chatService = chatService;
            _meetingAccessor = meetingAccessor;
            _deviceIdService = deviceIdService;
            _conferenceManager = conferenceManager;
            _messenger = messenger;
            _favoriteEventsSyncService = favoriteEventsSyncService;
            _questionsSyncService = questionsSyncService;
            _usersAccessor = usersAccessor;
        }

        public event EventHandler AuthorizationComplete;
        public event EventHandler LoggedOut;

        public IDisposable AuthorizationCompleteSubscribe(EventHandler handler)
        {
            // The add and remove lambdas for AuthorizationComplete go to the Subscribe helper, and
            // the IDisposable it returns is handed to the caller.
            return handler.Subscribe(e => AuthorizationComplete += e, e => AuthorizationComplete -= e);
        }

        public void Authorize(string userName, string pincode, int conferenceId)
        {
            Authorize(userName, pincode, conferenceId, null);
        }

        public void Authorize(string userName, string pincode, int conferenceId, JObject jadditional)
        {
            AuthorizeInternal(userName, pincode, conferenceId, LoginType.JavascriptSDK, UserPermissions.Full, jadditional);
        }

        public void Authorize(string userName, int conferenceId, LoginType loginType)
        {
            Authorize(userName, conferenceId, loginType, null);
        }

        public void Authorize(string userName, int conferenceId, LoginType loginType, JObject jadditional)
        {
            // With no pincode, later steps skip the chat connection (which needs Full permissions)
            // and the favorites user update.
            AuthorizeInternal(userName, null, conferenceId, loginType, UserPermissions.Initial, jadditional);
        }

        public void Logout(int conferenceId)
        {
            var userInfo = UserInfo(conferenceId);
            // With no stored user, logout does nothing and raises no event or message.
            if (userInfo == null)
            {
                return;
            }

            // MvvmCross is being reinitialized on login/logout, that's the reason for manual resolve
            IUsersAccessor usersAccessor = Mvx.Resolve<IUsersAccessor>();
            usersAccessor.DeleteUserInfo(conferenceId);

            // Meetings are cleared only while a conference is open, and the call blocks until the
            // async clear completes.
            if (_conferenceManager.IsConferenceOpened)
            {
                new AsyncOperation(async () =>
                {
                    await _meetingAccessor.ClearAsync(conferenceId);
                }).RunSync();
            }

            // Send logout to remote
            var builder = new UserEventsBuilder(_deviceIdService.DeviceId, userInfo, conferenceId);
            // userInfo was read before the deletion above, so the logout event and the messages
            // below still have the user's data.
            UserEvent logoutAction = builder.BuildLogoutEvent();

            // fire and forget
            _userEventsService.SendUserEventAsync(logoutAction);

            // The analytics sign-out event is recorded right after the remote logout event is
            // sent, before chat is disconnected.
            _analiticsService.TrackSignOutConfirmedEvent();

            // Disconnect chat service
            string chatUsername = userInfo.ChatUsername;
            // Chat is disconnected only when the user has a chat username.
            if (chatUsername != null)
            {
                _chatService.DisconnectUser(chatUsername);
            }
            // LoggedOut fires before the messages. The change message carries the old user and
            // null as the new one.
            LoggedOut?.Invoke(this, EventArgs.Empty);

            _messenger.Publish(new UserInfoChangedMessage(this, userInfo, null));
            _messenger.Publish(new UserLoggedOutMessage(this, userInfo));
        }

        public IUserInfo UserInfo(int conferenceId)
        {
            return _usersAccessor.FindUserInfo(conferenceId);
        }

        /// <summary>
        /// Does nothing when no user is stored for the conference.
        /// </summary>
        public void SetUserAdditionalInfo(int conferenceId, JObject additionalInfo)
        {
            UserInfo existingUserInfo = _usersAccessor.FindUserInfo(conferenceId);
            if (existingUserInfo == null)
            {
                return;
            }

            // Read before the update, so it keeps the previous data.
            var oldUserInfo = UserInfo(conferenceId);
            UpdateUserAdditionalInfo(existingUserInfo, additionalInfo);
            // The changed user is written back under the same conference id.
            _usersAccessor.AddOrUpdateUserInfo(conferenceId, existingUserInfo);

            // Subscribers receive both the earlier and the updated user info.
            _messenger.Publish(new UserInfoChangedMessage(this, oldUserInfo, existingUserInfo));
        }

        public string DeviceId
        {
            get
            {
                return _deviceIdService.DeviceId;
            }
        }

        public bool IsLoggedIn(int conferenceId)
        {
            return UserInfo(conferenceId) != null;
        }

        /// <summary>
        /// Each call builds a fresh UserInfo and stores it with AddOrUpdate, so it replaces any
        /// earlier user for the conference rather than merging with it.
        /// </summary>
        private void AuthorizeInternal(string userName, string pincode, int conferenceId, LoginType type, UserPermissions permissions, JObject jadditional)
        {
            UserInfo user = new UserInfo
            {
                Pincode = pincode,
                ConferenceId = conferenceId,
                LoginType = type,
                Permissions = permissions
            };

            // Non-empty additional JSON supplies the names and profile fields. Otherwise the names
            // are parsed from userName.
            if (jadditional != null && jadditional.HasValues)
            {
                UpdateUserAdditionalInfo(user, jadditional);
            }
            else
            {
                // The first group is greedy, so the split happens at the last space. "Anna Maria
                // Smith" gives first name "Anna Maria" and last name "Smith". "Anna" does not
                // match and becomes FirstName with no LastName.
                var nameRegexp = new Regex(@"^(?<firstName>.*) (?<lastName>.*)$");
                var match = nameRegexp.Match(userName);

                if (match.Success)
                {
                    user.FirstName = match.Groups["firstName"].Value;
                    user.LastName = match.Groups["lastName"].Value;
                }
                else
                {
                    user.FirstName = userName;
                }
            }

            // MvvmCross is being reinitialized on login/logout, that's the reason for manual resolve
            IUsersAccessor usersAccessor = Mvx.Resolve<IUsersAccessor>();
            usersAccessor.AddOrUpdateUserInfo(conferenceId, user);

            // If current conference is exist and chat component is enabled for current conference - connect it
            var chatComponent = _conferenceManager.CurrentConference?.Settings?.GetComponent<ChatComponent>();
            // Chat connects only for the conference that is currently open, when its settings
            // contain a ChatComponent and the permissions are Full, which happens only on the
            // pincode overloads.
            if (_conferenceManager.CurrentConference?.Id == conferenceId && chatComponent != null && permissions == UserPermissions.Full)
            {
                _chatService.ConnectUser(user.ChatUsername, user.Pincode, chatComponent.Hostname, chatComponent.Port);
            }

            // Messenger messages go out before the AuthorizationComplete event; the change message
            // has null as the old user.
            _messenger.Publish(new UserInfoChangedMessage(this, null, user));
            _messenger.Publish(new UserLoggedInMessage(this, user));
            AuthorizationComplete?.Invoke(this, EventArgs.Empty);
            

            // temp fix for appstart from login
            PlatformBridge.IPreferences userPreferences = Conference.Conference.GetById(conferenceId).PreferencesStore;
            // The conference is looked up by id to reach its preference store, where the
            // start-from-login flag is cleared.
            userPreferences.PutPreference("appstart#shouldStartFromLogin", false);

            // fire and forget
            UserEvent authorizeAction = new UserEventsBuilder(_deviceIdService.DeviceId, user, conferenceId)
                .BuildAuthorizeEvent(permissions);
            // The send is not awaited, so its result and failures are not seen here.
            _userEventsService.SendUserEventAsync(authorizeAction);


            string trackName;
            // A login type with no entry in the map is tracked as "Unknown".
            if (!_analiticsTrackNameByLoginType.TryGetValue(type, out trackName))
            {
                trackName = "Unknown";
            }

            // The favorites sync is moved to the new user only when a pincode exists. The
            // questions sync below is updated on every login, even with a null pincode.
            if (pincode != null)
            {
                _favoriteEventsSyncService.UpdateFavoritesUser(conferenceId, pincode);
            }

            _analiticsService.TrackAuthcompletedEvent(trackName);

            _questionsSyncService.UpdateQuestionsUser(conferenceId, pincode);
        }

        /// <summary>
        /// Maps each login type to the label sent with the analytics auth-completed event.
        /// </summary>
        private static readonly IReadOnlyDictionary<LoginType, string> _analiticsTrackNameByLoginType =
            new ReadOnlyDictionary<LoginType, string>(new Dictionary<LoginType, string>
            {
                { LoginType.ByName, "By Name" },
                { LoginType.Vkontakte, "By VK" },
                { LoginType.Google, "By Google" },
                { LoginType.Facebook, "By Facebook" },
                { LoginType.JavascriptSDK, "By JavascriptSDK" }
            });

        private static void UpdateUserAdditionalInfo(UserInfo userInfo, JObject jadditional)
        {
            // The raw JSON is stored before parsing, so it is kept even when parsing fails.
            userInfo.Additional = jadditional;

            try
            {
                AdditionalInfo additional = jadditional.ToObject<AdditionalInfo>();

                userInfo.FirstName = additional.FirstName;
                userInfo.LastName = additional.LastName;
                userInfo.Company = additional.Company?.Name;
                userInfo.Position = additional.Position;
                userInfo.ThumbnailUrl = additional.ThumbnailUrl;
                // A missing Acl becomes Acl.Empty instead of null.
                userInfo.Acl = additional?.Acl != null ? new Acl(additional.Acl.Permissions) : Acl.Empty;
                userInfo.Email = additional.Email;
                userInfo.Phone = additional.Phone;
                userInfo.PrivateInfo = additional.PrivateInfo;
            }
            catch (JsonException)
            {
                // On a parse error the profile fields keep their previous values. For a new login
                // that means no names, because the userName parsing branch was not taken.
                MvxTrace.Error("Cannot parse additional info");
            }
        }
    }
}
