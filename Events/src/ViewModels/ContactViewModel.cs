/*
 * Presents one contact, either a speaker or an attendee, with bindable details, social links, the
 * speaker's sessions, favorites, direct chat and networking meeting actions. InitFromBundle has to
 * run before most properties are read. It checks whether the bundle's "Id" parses as an integer to
 * decide which entity to read, fills _primaryContactEntity together with the matching speaker or
 * attendee record, and then loads the meeting. Role is Speaker whenever a speaker record exists,
 * and it drives the title and the analytics. _meeting drives NetworkingStatus and decides which
 * networking command is enabled; RefreshStatus reloads it and notifies the view. Most commands are
 * rebuilt on every getter read, but MeetingClickCommand is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Events.Analytics;
using Events.Domain.Entities;
using Events.Utils;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using Events.Components.Impl;
using Events.Conference;
using Events.DAL;
using Events.Data.Domain.Json;
using Events.Services;
using Events.Services.Login;
using Events.Services.Localization;
using Events.Utils.Threading;
using Events.Components;
using Events.Components.Util;
using Events.Logging;
using MvvmCross.Platform;

namespace Events.ViewModels
{
    public class ContactViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Filled the first time Events is read and never cleared afterwards, so it reflects the
        /// sessions as they were at that moment.
        /// </summary>
        private List<SessionListItem> _events;

        /// <summary>
        /// Kept so that RefreshStatus raises CanExecuteChanged on the same command instance the
        /// view is bound to.
        /// </summary>
        private MvxCommand _meetingClickCommand;

        private const string SpeakerIdBundleKey = "speakerId";

        private const string AttendeeIdBundleKey = "attendeeId";

        private readonly IConference _conference;

        private readonly IContactAccessor _contactAccessor;

        private readonly IAnalyticsService _analyticsService;

        private readonly ISystemServices _systemServices;

        private readonly ISessionsAccessor _sessionAccessor;

        private readonly IComponentManager _componentManager;

        private readonly IMeetingAccessor _meetingAccessor;

        private readonly IAttendeesAccessor _attendeesAccessor;

        private readonly SocialAccountsUtils _socialAccountUtils;

        private readonly ILogger _logger;

		private readonly ICultureInfoProvider _cultureProvider;

        /// <summary>
        /// Whichever entity the bundle carried; name, contact and social properties all read from
        /// it.
        /// </summary>
        private IContactEntity _primaryContactEntity;
        /// <summary>
        /// Set straight from the bundle for a speaker, or looked up through the attendee's
        /// SpeakerId; Role is Guest whenever this is null.
        /// </summary>
        private ContactEntity _speakerEntity;
        /// <summary>
        /// Needed for chat, appointments and refreshing the status; the commands for those stay
        /// disabled while it is null.
        /// </summary>
        private Attendee _attendeeEntity;
        /// <summary>
        /// Current networking meeting with this contact; NetworkingStatus reports None while it is
        /// null.
        /// </summary>
        private MeetingEntity _meeting;

        #endregion

        #region ctors

        /// <summary>
        /// Only stores dependencies; no contact data exists until InitFromBundle runs.
        /// </summary>
        public ContactViewModel(IConference conference,
                                IContactAccessor contactAccessor,
                                IAnalyticsService analyticsService,
                                ISystemServices systemServices,
                                ISessionsAccessor sessionAccessor,
                                IComponentManager componentManager,
                                IMeetingAccessor meetingAccessor,
                                IAttendeesAccessor attendeesAccessor,
                                ILogger logger,
                                ICultureInfoProvider cultureProvider)
        {
            _conference = conference;
            _contactAccessor = contactAccessor;
            _analyticsService = analyticsService;
            _systemServices = systemServices;
            _sessionAccessor = sessionAccessor;
            _componentManager = componentManager;
            _meetingAccessor = meetingAccessor;
            _attendeesAccessor = attendeesAccessor;
            _logger = logger;
            _cultureProvider = cultureProvider;
            _socialAccountUtils = new SocialAccountsUtils();
        }

        #endregion

        #region Bindable Properties

        public string BackgroundImageUrl { get { return _conference.Settings.Logo.BackgroundUrl; } }

        /// <summary>
        /// A null part becomes empty, so FirstName "Ann" with a null LastName gives "Ann " with a
        /// trailing space.
        /// </summary>
        public string FullName { get { return String.Format("{0} {1}", FirstName, LastName); } }

        public string FirstName { get { return _primaryContactEntity.FirstName; } }

        public string LastName { get { return _primaryContactEntity.LastName; } }

        /// <summary>
        /// Coalesced to empty so that OpenMailApp and the validators never receive null.
        /// </summary>
        public string Email { get { return _primaryContactEntity.Email ?? String.Empty; } }

        public string Company { get { return _primaryContactEntity.Company; } }

        public string City { get { return _primaryContactEntity.City; } }

        public string Description { get { return _primaryContactEntity.Description; } }

        public string Position { get { return _primaryContactEntity.Position; } }

        public string PhoneNumber { get { return _primaryContactEntity.Phone; } }

        public string ImageUrl { get { return _primaryContactEntity.ImageUrl; } }

        public override string Title
        {
            get
            {
                // The title key follows Role, and FullName is passed along to ScreenTitles.Get.
                var titles = new ScreenTitles(_conference.Settings.AdvancedSettings);
                var name = FullName;
                if (Role == ContactShortEntity.ContactRole.Speaker)
                {
                    return titles.Get("Speaker", name);
                }
                
                if (Role == ContactShortEntity.ContactRole.Guest)
                {
                    return titles.Get("Attendee", name);
                }
                
				return string.Empty;
            }
        }

        /// <summary>
        /// A contact opened as an attendee still counts as Speaker if a speaker record was found;
        /// both remaining branches return Guest.
        /// </summary>
        private ContactShortEntity.ContactRole Role
        {
            get
            {
                if (_speakerEntity != null)
                {
                    return ContactShortEntity.ContactRole.Speaker;
                }
                
                if (_attendeeEntity != null)
                {
                    return ContactShortEntity.ContactRole.Guest;
                }

                return ContactShortEntity.ContactRole.Guest;
            }
        }

        public ContactNetworkingStatus NetworkingStatus
        {
            get
            {
                // Returns None when the Networking component is disabled, even if a meeting
                // exists.
                return _meeting != null && _componentManager.IsUIComponentEnabled("Networking")
                    ? _meeting.Status
                    : ContactNetworkingStatus.None;
            }
        }

        /// <summary>
        /// Reading this forces Events to be built.
        /// </summary>
        public bool HasReports { get { return Events != null && Events.Any(); } }

        public bool HasEmail { get { return ValidateEmail(Email); } }

        public bool HasPhoneNumber { get { return ValidateNumber(PhoneNumber); } }

        public string ConferenceColor
        {
            get { return _conference.Settings.ConferenceColor; }
        }

        /// <summary>
        /// Built lazily. A speaker's sessions are filtered by the current user's ACL, ordered by
        /// real start and then real end, and wrapped in list items; a contact with no speaker
        /// record gets an empty list.
        /// </summary>
        public List<SessionListItem> Events
        {
            get
            {
                if (_events == null)
                {
                    if (_speakerEntity != null)
                    {
                        // Resolved through the Mvx locator on each first build. A conference
                        // without a user falls back to Acl.Empty for filtering.
                        var userInfo = Mvx.Resolve<IConferenceManager>().CurrentConference.User;
                        var userAcl = userInfo != null ? userInfo.Acl : Acl.Empty;
                        _events = _sessionAccessor.AllForSpeakerId(_speakerEntity.Id)
                            .Where(e => e.AllowAccessWithAcl(userAcl))
                            .OrderBy(entity => entity.RealStartTimeUtc)
                            .ThenBy(entity => entity.RealEndTimeUtc)
                            .Select(session => new SessionListItem(session)).ToList();
                    }
                    else
                    {
                        _events = new List<SessionListItem>();
                    }
                }

                return _events;
            }
        }

        public ICommand ShowSessionCommand
        {
            // A new command is created on every read.
            get { return new MvxCommand<SessionListItem>(ShowSession); }
        }

        private void ShowSession(SessionListItem sessionItem)
        {
            // The anonymous object's eventId property becomes the navigation parameter for the
            // session screen.
            ShowViewModel<TimeTableItemViewModel>(new { eventId = sessionItem.GetSession().Id });
        }

        public bool HasValidVK
        {
            get
            {
                // The null checks come before the validator call, so the validator only ever sees
                // a non-null account string.
                return _primaryContactEntity != null && _primaryContactEntity.VkAccount != null 
                    && _socialAccountUtils.IsVkUrlValid(_primaryContactEntity.VkAccount);
            }
        }

        public ICommand OpenVKCommand
        {
            get
            {
                // CanExecute re-evaluates HasValidVK on each query; Execute opens the stored
                // account string as-is.
                return new MvxCommand(
                    () => { _systemServices.OpenUrl(_primaryContactEntity.VkAccount); },
                    () => HasValidVK);
            }
        }

        public bool HasValidTwitter
        {
            get
            {
                return _primaryContactEntity != null && _primaryContactEntity.TwitterAccount != null
                    && _socialAccountUtils.IsTwitterUrlValid(_primaryContactEntity.TwitterAccount);
            }
        }

        public ICommand OpenTwitterCommand
        {
            get
            {
                return new MvxCommand(
                    () => { _systemServices.OpenUrl(_primaryContactEntity.TwitterAccount); },
                    () => HasValidTwitter);
            }
        }

        public bool HasValidFacebook
        {
            get
            {
                return _primaryContactEntity != null && _primaryContactEntity.FacebookAccount != null
                    && _socialAccountUtils.IsFacebookUrlValid(_primaryContactEntity.FacebookAccount);
            }
        }

        public ICommand OpenFacebookCommand
        {
            get
            {
                return new MvxCommand(
                    () => { _systemServices.OpenUrl(_primaryContactEntity.FacebookAccount); },
                    () => HasValidFacebook);
            }
        }

        public bool HasValidGooglePlus
        {
            // Always false, so OpenGooglePlusCommand can never execute.
            get { return false; }
        }

        public ICommand OpenGooglePlusCommand
        {
            get
            {
                return new MvxCommand(
                    () => { _logger.Warning("Google Plus cannot be opened"); },
                    () => HasValidGooglePlus);
            }
        }

        public bool HasValidLinkedIn
        {
            // Always false, so OpenLinkedInCommand can never execute.
            get { return false; }
        }

        public ICommand OpenLinkedInCommand
        {
            get
            {
                return new MvxCommand(
                    () => { _logger.Warning("LinkedIn cannot be opened"); },
                    () => HasValidLinkedIn);
            }
        }

        /// <summary>
        /// With Google Plus and LinkedIn fixed at false, the result depends only on VK, Facebook
        /// and Twitter.
        /// </summary>
        public bool HasAnyValidSocialAccount
        {
            get
            {
                return HasValidVK
                    || HasValidFacebook
                    || HasValidTwitter
                    || HasValidGooglePlus
                    || HasValidLinkedIn;
            }
        }

        /// <summary>
        /// Stored in the conference IdStorage under the favorite-attendee key, keyed by the primary
        /// entity's SpeakerId, so speakers and attendees share one favorites list.
        /// </summary>
        public bool IsFavorite
        {
            get
            {
                return _conference.IdStorage.ContainsIdForKey(
                    _primaryContactEntity.SpeakerId, IdStorageKeys.FavoriteAttendeeKey);
            }
            // Private: the only change goes through AddToFavoritesCommand. It writes to storage,
            // records analytics, and then notifies the view.
            private set
            {
                if (value)
                {
                    _conference.IdStorage.AddIdForKey(
                        _primaryContactEntity.SpeakerId, IdStorageKeys.FavoriteAttendeeKey);
                }
                else
                {
                    _conference.IdStorage.RemoveIdForKey(
                        _primaryContactEntity.SpeakerId, IdStorageKeys.FavoriteAttendeeKey);
                }

                TrackAddedToFavorite(value);
                RaisePropertyChanged(() => IsFavorite);
            }
        }

        public ICommand AddToFavoritesCommand
        {
            get
            {
                return new MvxCommand(
                    () => { IsFavorite = !IsFavorite; });
            }
        }

        public ICommand SendMailCommand
        {
            get
            {
                return new MvxCommand(
                    () => { _systemServices.OpenMailApp(Email); },
                    () => { return ValidateEmail(Email); });
            }
        }

        public ICommand CallCommand
        {
            get
            {
                return new MvxCommand(
                    () => { _systemServices.Call(PhoneNumber); },
                    () => CanCall);
            }
        }

        public ICommand SendMessageCommand
        {
            get
            {
                return new MvxCommand(
                    () => { _systemServices.SendMessage(PhoneNumber); },
                    () => CanSendMessage);
            }
        }

        public ICommand AddToContactsCommand
        {
            get
            {
                // Enabled only when the phone number is non-blank; the whole primary entity is
                // handed to the platform.
                return new MvxCommand(
                    () => { _systemServices.AddContact(_primaryContactEntity); },
                    () => { return ValidateNumber(PhoneNumber); });
            }
        }

        /// <summary>
        /// Requires both the local non-blank check and the platform's own ability to call that
        /// number.
        /// </summary>
        public bool CanCall { get { return ValidateNumber(PhoneNumber) && _systemServices.CanCall(PhoneNumber); } }

        public bool CanSendMessage
        {
            get { return ValidateNumber(PhoneNumber) && _systemServices.CanSendMessage(PhoneNumber); }
        }

        public bool IsNetworkingAvailableForContact
        {
            get
            {
                // Both can be true at once: a Cancelled meeting with an attendee record enables
                // the appointment command and the meeting-status command together.
                return CanMakeAppointment() || CanOpenMeetingStatus();
            }
        }

        public bool IsChatAvailableForContact
        {
            // Requires the attendee record because the chat identifier is read from it.
            get { return _componentManager.IsUIComponentEnabled("Chat") && _attendeeEntity != null; }
        }

        #endregion

        #region Networking

        public ICommand RefreshMeetingStatusCommand
        {
            get
            {
                return new MvxCommand(
                    RefreshStatus,
                    () => _attendeeEntity != null);
            }
        }

        public ICommand MakeAppointmentCommand
        {
            get
            {
                return new MvxCommand(
                    MakeAppointment,
                    CanMakeAppointment);
            }
        }

        public MvxCommand MeetingClickCommand
        {
            get
            {
                // Created once and reused; see _meetingClickCommand.
                return _meetingClickCommand ?? (_meetingClickCommand = new MvxCommand(OpenMeetingStatus, CanOpenMeetingStatus));
            }
        }

        public ICommand OpenDirectChatCommand
        {
            get
            {
                return new MvxCommand(
                    OpenDirectChat, () => IsChatAvailableForContact);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it. After the lookup completes, it raises
        /// NetworkingStatus and re-queries MeetingClickCommand so the status text and meeting
        /// button update together.
        /// </summary>
        private async void RefreshStatus()
        {
            _meeting = await _meetingAccessor.FindWithSpeakerId(_conference.Id, _attendeeEntity.SpeakerId);
          
            RaisePropertyChanged(() => NetworkingStatus);
            MeetingClickCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Init

        /// <summary>
        /// Builds the view model through IoC and flattens the speaker entity into a bundle, which
        /// InitFromBundle reads back; the speaker branch applies only if the flattened Id parses as
        /// an integer.
        /// </summary>
        public static ContactViewModel CreateForSpeaker(ContactEntity model)
        {
            var viewModel = Mvx.IocConstruct<ContactViewModel>();
            viewModel.InitFromBundle(new MvxBundle(model.ToSimplePropertyDictionary()));
            return viewModel;
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);

            int speakerId;
            // An "Id" such as "42" is read as a speaker; one that does not parse, such as "abc",
            // is read as an attendee.
            if (Int32.TryParse(parameters.Data["Id"], out speakerId))
            {
                // The primary entity and the speaker record are the same object here.
                _primaryContactEntity
                    = _speakerEntity = parameters.Read<ContactEntity>();
                // .Result blocks until the attendee query completes; the first attendee linked to
                // this speaker, or null.
                _attendeeEntity =
                    _attendeesAccessor
                        .GetAttendeesAsync(_conference.Id, a => a.SpeakerId == _speakerEntity.Id)
                        .Result
                        .FirstOrDefault();
                // Must come after _primaryContactEntity is set, because FullName reads from it.
                ScreenName = String.Format("Speaker: \"{0}\"", FullName);
            }
            else
            {
                _primaryContactEntity
                    = _attendeeEntity = parameters.Read<Attendee>();
                // The attendee's SpeakerId links it to a speaker record; if none comes back, Role
                // stays Guest.
                _speakerEntity
                    = _contactAccessor.Find<ContactEntity>(_conference.Id, _attendeeEntity.SpeakerId);
                ScreenName = String.Format("Attendee: \"{0}\"", FullName);
            }

            // Loads _meeting for the primary contact's SpeakerId through AsyncOperation.RunSync
            // during initialization; the networking properties and commands read it afterwards.
            new AsyncOperation(async () =>
                {
                    _meeting = await _meetingAccessor.FindWithSpeakerId(_conference.Id, _primaryContactEntity.SpeakerId);
                }).RunSync();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Checks only for non-blank text and does no format check, so "abc" passes.
        /// </summary>
        private bool ValidateNumber(string number)
        {
            return !String.IsNullOrWhiteSpace(number);
        }

        private bool ValidateEmail(string email)
        {
            if (String.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            email = email.ToLowerInvariant();
            // A new Regex is built on every call.
            var regex =
                new Regex(@"^[-a-z0-9!#$%&'*+/=?^_`{|}~]+(?:\.[-a-z0-9!#$%&'*+/=?^_`{|}~]+)*@(?:[a-z0-9]([-a-z0-9]{0,61}[a-z0-9])?\.)*(?:aero|arpa|asia|biz|cat|com|coop|edu|gov|info|int|jobs|mil|mobi|museum|name|net|org|pro|tel|travel|[a-z][a-z])$");
            var match = regex.Match(email);
            return match.Success;
        }

        #endregion

        #region Open Attendee chat

        /// <summary>
        /// Runs only while IsChatAvailableForContact holds, so _attendeeEntity is non-null. The
        /// chat opens as a new conversation addressed to the attendee's chat identifier, under the
        /// primary entity's full name.
        /// </summary>
        private void OpenDirectChat()
        {
            var chatDialogParams =
                new ChatDialogViewModel.Parameters
                    {
                        ShouldAcceptContact = false,

                        RecepientIdentifier = _attendeeEntity.ChatIdentifier,
                        RecepientName = _primaryContactEntity.FullName,
                        ConferenceId = _conference.Id,

                        NewChat = true
                    };

            ShowViewModel<ChatDialogWithServiceMessagesViewModel>(chatDialogParams);

            // The speaker event takes precedence whenever a speaker record exists, even if the
            // contact was opened as an attendee.
            if (_speakerEntity != null)
            {
                AnalyticsEvents.Speakers.ChatButtonTapped(_speakerEntity.FullName)
                    .TrackOn(_analyticsService);
            }
            else if (_attendeeEntity != null)
            {
                AnalyticsEvents.Attendees.ChatButtonTapped(_attendeeEntity.FullName)
                    .TrackOn(_analyticsService);
            }
        }

        #endregion

        #region Networking Init

        private void MakeAppointment()
        {
            // The primary entity's SpeakerId is passed as the invited attendee id.
            var nextParams = CreateNewAppointmentBundle(_conference, _primaryContactEntity.SpeakerId);

            var requestedBy = new MvxRequestedBy(MvxRequestedByType.Bookmark);
            ShowViewModel<UniversalWebViewModel>(nextParams, requestedBy: requestedBy);
        }

        private bool CanMakeAppointment()
        {
            // Needs the Networking component, an attendee record and either no meeting yet or a
            // Cancelled one; NetworkingStatus is None when no meeting exists.
            return _componentManager.IsUIComponentEnabled("Networking")
                   && _attendeeEntity != null
                   && (
                        NetworkingStatus == ContactNetworkingStatus.Cancelled
                        ||
                        NetworkingStatus == ContactNetworkingStatus.None
                      );
        }

        private void OpenMeetingStatus()
        {
            // Copied to a local so that RefreshStatus replacing the field cannot change it between
            // the null check and building the bundle.
            var meeting = _meeting;
            if (meeting != null)
            {
                var nextParams = CreateMeetingBundle(_conference, meeting.Id);

                var requestedBy = new MvxRequestedBy(MvxRequestedByType.Bookmark);
                ShowViewModel<UniversalWebViewModel>(nextParams, requestedBy: requestedBy);
            }
        }

        private bool CanOpenMeetingStatus()
        {
            // Any status other than None enables opening the meeting; Cancelled also keeps the
            // new-appointment command enabled.
            return _componentManager.IsUIComponentEnabled("Networking")
                   && _meeting != null
                   && (
                        NetworkingStatus == ContactNetworkingStatus.Confirmed
                        ||
                        NetworkingStatus == ContactNetworkingStatus.Cancelled
                        ||
                        NetworkingStatus == ContactNetworkingStatus.NeedConfirmation
                        ||
                        NetworkingStatus == ContactNetworkingStatus.WaitConfirmation
                      );
        }

        private IMvxBundle CreateNewAppointmentBundle(IConference conference, int invitedAttendeeId)
        {
            var webViewResource = new NetworkingUriComposer(conference).AttendeeNewMeeting(conference.Id, invitedAttendeeId);
            // The web view gets an empty title here, whereas CreateMeetingBundle uses the
            // localized meeting title.
            return UniversalWebViewModel.CreateViewModelParametersBundle(webViewResource,
                string.Empty,
                defaultLeftImageType: WebViewImageType.Back);
        }

        private IMvxBundle CreateMeetingBundle(IConference conference, int meetingId)
        {
            var webViewResource = new NetworkingUriComposer(conference).AttendeeMeetingStatus(
                conference.Id, meetingId);
            
            return UniversalWebViewModel.CreateViewModelParametersBundle(webViewResource, 
                Strings.Title_meeting, 
                defaultLeftImageType: WebViewImageType.Back);
        }

        #endregion

        #region Analytics

        /// <summary>
        /// Role returns only Speaker or Guest, so every toggle records exactly one add or remove
        /// event under the contact's FullName.
        /// </summary>
        private void TrackAddedToFavorite(bool isFavorite)
        {
            if (isFavorite)
            {
                if (Role == ContactShortEntity.ContactRole.Speaker)
                {
                    _analyticsService.TrackSpeakerAddedToFavorites(FullName);
                }
                else if (Role == ContactShortEntity.ContactRole.Guest)
                {
                    _analyticsService.TrackAttendeeAddedToFavorites(FullName);
                }
            }
            else
            {
                if (Role == ContactShortEntity.ContactRole.Speaker)
                {
                    _analyticsService.TrackSpeakerRemovedFromFavorites(FullName);
                }
                else if (Role == ContactShortEntity.ContactRole.Guest)
                {
                    _analyticsService.TrackAttendeeRemovedFromFavorites(FullName);
                }
            }
        }

        #endregion
    }
}
