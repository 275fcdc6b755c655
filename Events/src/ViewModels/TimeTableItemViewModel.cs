/*
 * Presents one timetable session for display and interaction. Init loads the session entity by id
 * and resolves its locations with map image paths, and Start then loads the rating and question
 * count in the background. Most properties read straight from the loaded entity, converting times
 * to the conference time zone and building speaker, attachment and location lists. Commands open
 * the rating, questions, map, speaker and login screens or toggle the favorite state through a
 * sync adapter. Only the session id is saved to and restored from the state bundle, so Init must
 * run before Start or any property that dereferences the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Events.Analytics;
using Events.Components;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using Events.EVResource;
using Events.PlatformBridge;
using Events.Services;
using Events.Services.MobileServiceSync;
using Events.Utils;
using MvvmCross.Binding.Binders;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.ViewModels
{
    public class TimeTableItemViewModel : BaseViewModel
    {
        /// <summary>
        /// Bundle key under which SaveStateToBundle stores the session id as a string and
        /// ReloadFromBundle reads it back.
        /// </summary>
        private const string IdKey = "TimeTableItemId";
        /// <summary>
        /// Icon names that AdditionalText returns, chosen by the favorite state.
        /// </summary>
        private const string FavoriteIconName = "actionbar_favorite_true";
        private const string NonFavoriteIconName = "actionbar_favorite_false";

        private readonly IQuestionsSyncService _questionsSyncService;
        private readonly IDeviceIdService _deviceService;
        private readonly FavoriteEventSyncAdapter _favoriteSyncAdapter;
        private readonly IComponentManager _componentManager;
        private readonly ISessionsAccessor _sessionAccessor;
        private readonly ITimeZoneProvider _timeZoneProvider;
        private readonly IConferenceManager _conferenceManager;
        private readonly IAnalyticsService _analyticsService;

        private readonly ILocationAccessor _locationAccessor;
        private readonly ILocationMapAccessor _locationMapAccessor;
        private readonly IAttachmentAccessor _attachmentAccessor;
        private readonly IRatingService _ratingService;

        /// <summary>
        /// Null until Init runs; Color and IsHaveSection check for null, but most other members
        /// dereference it directly.
        /// </summary>
        protected EventShortEntity _source;

        private string _rating;
        private ICommand _ratingClickCommand;

        private List<Location> _places;
        private MvxCommand _placesClickCommand;
        private List<AttachmentViewModel> _attachments;

        /// <summary>
        /// Written by LoadQuestionsCount, partly from a Task.Run thread, while bindings read it.
        /// IsQuestionCountKnown treats -1 as unknown.
        /// </summary>
        private volatile int _questionsCount;
        private bool _isItemTouched;

        private ICommand _attachmentClickCommand;

        public TimeTableItemViewModel(
            IQuestionsSyncService questionsSyncService, 
            IDeviceIdService deviceService,
            IFavoriteEventsSyncService favoriteEventSyncAdapter,
            IAnalyticsService analyticsService,
            IComponentManager componentManager,
            ISessionsAccessor sessionAccessor,
            ITimeZoneProvider timeZoneProvider,
            IConferenceManager conferenceManager,
            ILocationAccessor locationAccessor,
            ILocationMapAccessor locationMapAccessor,
            IAttachmentAccessor attachmentAccessor,
            IRatingService ratingService)
        {
            _questionsSyncService = questionsSyncService;
            _deviceService = deviceService;
            _timeZoneProvider = timeZoneProvider;
            _conferenceManager = conferenceManager;
            _componentManager = componentManager;
            _sessionAccessor = sessionAccessor;
            _analyticsService = analyticsService;

            _locationAccessor = locationAccessor;
            _locationMapAccessor = locationMapAccessor;
            _attachmentAccessor = attachmentAccessor;
            _ratingService = ratingService;

            // The adapter receives the CurrentConference reference that is read once here,
            // together with the device and analytics services.
            _favoriteSyncAdapter = new FavoriteEventSyncAdapter(
                favoriteEventSyncAdapter, 
                _conferenceManager.CurrentConference,
                _deviceService,
                _analyticsService);
        }

        public void Init(int eventId)
        {
            _source = _sessionAccessor.Find(eventId);

            // Each location in the session becomes a Location with its name and the image path of
            // its map; the path is null when FindMap finds no map. Assigning through the setter
            // raises the change notifications for Places, FirstPlace and the map command.
            Places = _locationAccessor.FindAllWithSession(_source)
                .Select(x => new Location
                {
                    Name = x.Name,
                    MapImagePath = _locationMapAccessor.FindMap(x.MapId)?.ImagePath,
                }).ToList();
        }

        public override void Start()
        {
            base.Start();

            // Both loaders are async void and are not awaited, so Start returns before either
            // result arrives. Each loader catches its own exceptions.
            LoadRating();
            LoadQuestionsCount();
        }

        /// <summary>
        /// Does nothing when rating is disabled for the session, leaving Rating as it was. Any
        /// failure is logged and clears Rating to an empty string.
        /// </summary>
        private async void LoadRating()
        {
            if (RatingEnabled)
            {
                try
                {
                    var hideTotalRating = ShouldHideTotalRating;

                    // When the calculated total is hidden, the user's own rating is read
                    // synchronously; otherwise the total is awaited with ConfigureAwait(false), so
                    // the Rating setter below may run off the calling thread.
                    var sessionRating = hideTotalRating
                        ? _ratingService.GetUserRating(_source.Id)
                        : await _ratingService.GetTotalRatingAsync(_source.Id).ConfigureAwait(continueOnCapturedContext: false);

                    // Whole-number format for the user's own rating and one decimal for the total,
                    // so a total of 4.16 shows as "4.2". A null rating becomes an empty string.
                    Rating = sessionRating?.ToString(hideTotalRating ? "0" : "0.0") ?? string.Empty;
                }
                catch (Exception e)
                {
                    MvxTrace.TaggedError(GetType().Name, () => $"Failed to load rating: {e.Message}");
                    Rating = string.Empty;
                }
            }
        }

        private async void LoadQuestionsCount()
        {
            if (QuestionsEnabled)
            {
                try
                {
                    var conferenceId = _conferenceManager.CurrentConference.Id;
                    // Shows the locally known count first. Then a background sync runs, and the
                    // count is read again only if the sync reports true.
                    QuestionsCount = (int)await _questionsSyncService.GetNumberOfQuestionsAsync(conferenceId, _source.Id);
                    await Task.Run(async () =>
                    {
                        if (await _questionsSyncService.SyncQuestionsAndLikesAsync(conferenceId, _deviceService.DeviceId))
                        {
                            QuestionsCount = (int)await _questionsSyncService.GetNumberOfQuestionsAsync(conferenceId, _source.Id);
                        }
                    }).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    // On failure QuestionsCount keeps whatever value it last had.
                    MvxTrace.TaggedError(GetType().Name, () => $"Failed to load questions count: {e.Message}");
                }
            }
        }

        public string Rating
        {
            get { return _rating; }
            set
            {
                // Notifies only on a real change, so repeated loads of the same rating don't
                // refresh bindings.
                if (_rating != value)
                {
                    _rating = value;
                    RaisePropertyChanged();
                }
            }
        }

        public ICommand RatingClickCommand
        {
            get
            {
                // Created once on first read and cached for later reads.
                return _ratingClickCommand ?? (_ratingClickCommand = new MvxCommand(OnRatingClick));
            }
        }

        private void OnRatingClick()
        {
            // The rating screen's result value is ignored; returning from it triggers a fresh
            // LoadRating.
            ShowViewModelForResult<ReportRatingViewModel, int>(
                _ => LoadRating(),
                ReportRatingViewModel.RequestBundle(_source.Id));
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);

            // Restores only when the bundle carries the id key. int.Parse throws if the stored
            // text is not a number.
            if (state?.Data != null && state.Data.ContainsKey(IdKey))
            {
                Init(int.Parse(state.Data[IdKey]));
            }
        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);

            // Reads _source.Id, so Init must have run before the state is saved.
            bundle.Data.Add(IdKey, _source.Id.ToString());
        }

        protected ITimeZoneProvider TimeZoneProvider => _timeZoneProvider;


        // ------------------------------------------------
        // Additional (Favorites)
        // ------------------------------------------------

        public string AdditionalText => IsFavorite ? FavoriteIconName : NonFavoriteIconName;

        /// <summary>
        /// Constant, so the favorite area is offered for every item whatever its EventType.
        /// </summary>
        public bool ShowAdditional => true;

        /// <summary>
        /// ToggleFavoriteCommand builds a new command on each read, so this is a fresh instance
        /// each time. QuestionsCount changes also raise a change notification for it.
        /// </summary>
        public ICommand AdditionalClickCommand => ToggleFavoriteCommand;


        /// <summary>
        /// The cast truncates, so a duration of 89.9 minutes gives 89.
        /// </summary>
        public int Minutes => (int) Duration.TotalMinutes;


        /// <summary>
        /// Looks the image file up by its local name in the current conference's resources.
        /// </summary>
        public IResource ImageResource => EVResources.CurrentConferenceResources.GetResource(_source.ImageFile.LocalName);

        public int Id => _source.Id;

        /// <summary>
        /// Uses the real start and end rather than the scheduled StartTimeUtc and EndTimeUtc below.
        /// </summary>
        public TimeSpan Duration => _source.RealEndTimeUtc - _source.RealStartTimeUtc;

        public bool IsHaveSection => _source?.TrackShort != null;

        /// <summary>
        /// Returns the track name only for items of type Event that have a track; otherwise it
        /// returns null. HasTrack depends on this.
        /// </summary>
        public string Section
        {
            get
            {
                if (EventType == ItemType.Event)
                {
                    var item = _source as EventEntity;
                    if (item.TrackShort != null)
                    {
                        return item.TrackShort.Name;
                    }
                }

                return null;
            }
        }

        public List<Location> Places
        {
            get
            {
                // Takes the map image path of the first place only. With places A (map a) and B
                // (map b), the getter returns A and B both pointing at map a. If the first place
                // has no map, every copy gets null even when later places have maps.
                var firstImage = _places?.Select(p => p.MapImagePath).FirstOrDefault();
                // Returns new copies on every read and an empty list when no places are loaded,
                // never null.
                return _places?
                    .Select(p => new Location {Name = p.Name, MapImagePath = firstImage})
                    .ToList() ?? Enumerable.Empty<Location>().ToList();
            }
            // The setter is private, and Init is the only code here that assigns it. It also
            // re-evaluates the map command's CanExecute, because that depends on FirstPlace.
            private set
            {
                _places = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => FirstPlace);
                PlacesClickCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Enabled only when the first place has a map image path, and it opens that first place.
        /// </summary>
        public MvxCommand PlacesClickCommand =>
            _placesClickCommand ?? (_placesClickCommand = new MvxCommand(
                () => OnPlacesClick(FirstPlace),
                () => FirstPlace?.MapImagePath != null));

        private void OnPlacesClick(Location location)
        {
            // The map screen receives the location's name and its map image path as its navigation
            // parameters.
            var locationMapData = new LocationMapViewModel.Parameters
            {
                Name = location.Name,
                ImageUrl = location.MapImagePath,
            };

            ShowViewModel<LocationMapViewModel>(locationMapData);
        }

        /// <summary>
        /// Goes through the Places getter, so it is a fresh copy carrying the first place's map
        /// path.
        /// </summary>
        public Location FirstPlace => Places?.FirstOrDefault();

        /// <summary>
        /// Built on first read from the session's attachments, each item constructed through the
        /// IoC container and initialised with its attachment, then cached. Calling Init again does
        /// not rebuild it.
        /// </summary>
        public List<AttachmentViewModel> Attachments
            =>
                _attachments ?? (_attachments = _attachmentAccessor.FindAllWithSession(_source)
                    .Select(attachment =>
                    {
                        var viewModel = Mvx.IocConstruct<AttachmentViewModel>();
                        viewModel.Init(attachment);

                        return viewModel;
                    })
                    .ToList());

        /// <summary>
        /// Resolves the "AdvancedSetting" converter on every read and converts the
        /// "Questions.ReportButton.title" key, passing the localized default as the converter
        /// parameter. QuestionsCount raises a change notification for it.
        /// </summary>
        public string QuestionsTitle => Mvx.Resolve<IMvxValueConverterLookup>().Find("AdvancedSetting").Convert(
            "Questions.ReportButton.title", typeof(string), Strings.EventQuestion_buttonOpen,
            System.Globalization.CultureInfo.CurrentUICulture).ToString();
        public string RatingTitle => Strings.Report_btnRate;

        public void ShowLoginViewModel()
        {
            // Tags the navigation as a Bookmark request made by this view model's type name, with
            // no bundle or presentation parameters.
            var requestedBy = new MvxRequestedBy(MvxRequestedByType.Bookmark, GetType().Name);
            ShowViewModel<AuthViewModel>((IMvxBundle)null, null, requestedBy);
        }

        public int QuestionsCount
        {
            get { return _questionsCount; }
            set
            {
                // Returns early on an equal value. Otherwise every property derived from the
                // count, including the command properties, is notified so bindings re-read them.
                if (_questionsCount == value) return;
                _questionsCount = value;
                RaisePropertyChanged(() => QuestionsCount);
                RaisePropertyChanged(() => QuestionsTitle);
                RaisePropertyChanged(() => IsQuestionCountKnown);
                RaisePropertyChanged(() => ShowQuestionCount);
                RaisePropertyChanged(() => ShowEventQuestionsCommand);
                RaisePropertyChanged(() => AdditionalClickCommand);
            }
        }

        /// <summary>
        /// -1 marks an unknown count; any other value, including the default 0, counts as known.
        /// </summary>
        public bool IsQuestionCountKnown => _questionsCount != -1;

        /// <summary>
        /// A known count of 0 hides the badge, and a count of 3 shows it.
        /// </summary>
        public bool ShowQuestionCount => IsQuestionCountKnown && QuestionsCount > 0;

        public enum ItemType
        {
            Event,
            CommonEvent,
            PlaceHolder
        }

        /// <summary>
        /// Never assigned in this class, so it stays at Event, the enum's default, unless a
        /// subclass sets it. Section and both command guards depend on it.
        /// </summary>
        public ItemType EventType { get; protected set; }

        /// <summary>
        /// The conference time zone is looked up on every read of this and the other converted time
        /// properties.
        /// </summary>
        public DateTime RealStartTime => TimeZoneUtils.ConvertToTimeZone(_source.RealStartTimeUtc,
            TimeZoneProvider.GetConferenceTimeZone(_conferenceManager.CurrentConference.Id));

        public DateTime RealStartTimeUtc => _source.RealStartTimeUtc;

        public string DayOfWeekStartTimeString => TimeZoneUtils.ConvertToTimeZone(_source.RealStartTimeUtc,
           TimeZoneProvider.GetConferenceTimeZone(_conferenceManager.CurrentConference.Id)).ToDayOfWeekAndTime();

        public string DayOfWeekEndTimeString => TimeZoneUtils.ConvertToTimeZone(_source.RealEndTimeUtc,
           TimeZoneProvider.GetConferenceTimeZone(_conferenceManager.CurrentConference.Id)).ToDayOfWeekAndTime();

        public string StartTimeString => TimeZoneUtils.ConvertToTimeZone(_source.RealStartTimeUtc,
            TimeZoneProvider.GetConferenceTimeZone(_conferenceManager.CurrentConference.Id)).ToShortTime();

        public string EndTimeString => TimeZoneUtils.ConvertToTimeZone(_source.RealEndTimeUtc,
            TimeZoneProvider.GetConferenceTimeZone(_conferenceManager.CurrentConference.Id)).ToShortTime();


        /// <summary>
        /// A new list of speaker items is built on every read, each using the current conference
        /// and a speaker screen-name format.
        /// </summary>
        public IEnumerable<ContactsListItem> Speakers => _source.SpeakersList
            .Select(c =>
                new ContactsListItem(
                    _conferenceManager.CurrentConference,
                    c,
                    meeting: null,
                    analyticsService: _analyticsService,
                    componentManager: _componentManager)
                {
                    ScreenNameFormat = "Speaker: \"{0}\""
                })
            .ToList();

        public bool HasSpeakers => _source.SpeakersList.Any();

        public bool HasAttachments => _source.Attachments.Any();

        public bool RatingEnabled => _source.RatingEnabled;

        public bool QuestionsEnabled => _source.QuestionsEnabled;

        public string EventTitle => _source.Title;

        public bool HasTrack => Section != null;


        // ------------------------------------------------
        // Accessors
        // ------------------------------------------------

        public string Color
        {
            get
            {
                // The track's color wins over the session's own color. A missing source, a null
                // color or an empty color all fall back to the grey "#808080".
                var sectionColor = string.Empty;

                if (_source != null)
                {
                    var trackShortEntity = _source.TrackShort;
                    sectionColor = (trackShortEntity != null) ?  trackShortEntity.Color : _source.Color;
                }

                if (string.IsNullOrEmpty(sectionColor))
                {
                    sectionColor = "#808080";
                }

                return sectionColor;
            }
        }

        public DateTime StartTimeUtc => _source.StartTimeUtc;

        public DateTime EndTimeUtc => _source.EndTimeUtc;

        /// <summary>
        /// Scheduled times converted to the conference time zone, as opposed to RealStartTime,
        /// which uses the real start.
        /// </summary>
        public DateTime StartTime => TimeZoneUtils.ConvertToTimeZone(_source.StartTimeUtc, TimeZoneProvider.GetConferenceTimeZone(_conferenceManager.CurrentConference.Id));
        public DateTime EndTime => TimeZoneUtils.ConvertToTimeZone(_source.EndTimeUtc, TimeZoneProvider.GetConferenceTimeZone(_conferenceManager.CurrentConference.Id));

        public string Description
        {
            get
            {
                // Null for entities that are not EventEntity, which makes HasDescription false.
                var item = _source as EventEntity;
                return item?.Description;
            }
        }

        public bool HasDescription => !string.IsNullOrWhiteSpace(Description);

        /// <summary>
        /// Falls back to the conference's default session image URI; the result is null if neither
        /// exists.
        /// </summary>
        public string ImageUrl => _source.ImagePath ?? _conferenceManager.CurrentConference.Settings.DefaultSessionImageUri?.AbsoluteUri;

        public string Image => _source.Image;

        public string Thumbnail
        {
            get
            {
                return _source != null ? _source.Thumbnail : Image;
            }
        }

        public bool IsFavorite
        {
            get
            {
                // Read from the conference's id storage under the favorite key rather than from a
                // field, so it reflects whatever the adapter stored there.
                return _conferenceManager.CurrentConference.IdStorage.ContainsIdForKey(_source.Id, IdStorageKeys.FavoriteKey);
            }
            set
            {
                SetIsFavorite(value);
            }
        }		

        /// <summary>
        /// Hands the change to the sync adapter along with the session id and title. It then
        /// notifies IsFavorite and AdditionalText so the favorite icon name is re-read.
        /// </summary>
        private void SetIsFavorite(bool value)
        {
            if (value)
            {
                _favoriteSyncAdapter.TriggerFavorite(_source.Id, _source.Title);
            }
            else
            {
                _favoriteSyncAdapter.TriggerUnfavorite(_source.Id, _source.Title);
            }

            RaisePropertyChanged(() => IsFavorite);
            RaisePropertyChanged(() => AdditionalText);
        }

        public bool IsItemTouched
        {
            get { return _isItemTouched; }
            set
            {
                // Raises notifications on every set, even when the value is unchanged, because
                // FronColorAlpha depends on it.
                _isItemTouched = value;
                RaisePropertyChanged(() => IsItemTouched);
                RaisePropertyChanged(() => FronColorAlpha);
            }
        }

        /// <summary>
        /// Dims the item to 60% opacity while it is touched.
        /// </summary>
        public float FronColorAlpha => IsItemTouched ? 0.6f : 1f;

        public override string Title
        {
            get
            {
                // Looks up the "Session" screen title in the conference's advanced settings, with
                // the localized report title as its default.
                var screenTitles = new ScreenTitles(_conferenceManager.CurrentConference.Settings.AdvancedSettings);
                return screenTitles.Get("Session", Strings.Title_report);
            }
        }

        // Commands

        [Obsolete("Use SessionListItem to open current ViewModel from list; Don't use this property!!")]
        public ICommand ShowSelfCommand => new MvxCommand(ShowSelf, CanShowSelf);

        /// <summary>
        /// A new command on each read; it can execute only for items of type Event.
        /// </summary>
        public ICommand ToggleFavoriteCommand => new MvxCommand(ToggleFavorite, CanToggleFavorite);

        public ICommand ReportItemTouch => new MvxCommand(OnTouch);

        public ICommand ReportItemUntouch => new MvxCommand(OnUntouch);

        public ICommand ShowEventQuestionsCommand => new MvxCommand(ShowEventQuestions);

        public ICommand ShowSpeakerCommand => new MvxCommand<ContactsListItem>(ShowSpeaker);

        /// <summary>
        /// Converts the list item to a speaker and passes its properties as the contact screen's
        /// navigation parameters.
        /// </summary>
        private void ShowSpeaker(ContactsListItem speakerItem)
        {
            var contact = speakerItem.AsSpeaker();
            ShowViewModel<ContactViewModel>(contact.ToSimplePropertyDictionary());
        }

        /// <summary>
        /// Created once. It forwards both execution and CanExecute to the tapped attachment's own
        /// ClickCommand.
        /// </summary>
        public ICommand AttachmentClickCommand =>
            _attachmentClickCommand ?? (_attachmentClickCommand = new MvxCommand<AttachmentViewModel>(
                a => a.ClickCommand.Execute(null),
                a => a.ClickCommand.CanExecute(null)));

        private void ToggleFavorite()
        {
            // Goes through the property setter so the adapter call and the notifications both
            // happen.
            IsFavorite = !IsFavorite;
        }

        private bool CanToggleFavorite()
        {
            return EventType == ItemType.Event;
        }

        private void ShowSelf()
        {
            // Opens another instance of this view model for the same session id and records an
            // analytics event with the session title.
            var requestedBy = new MvxRequestedBy(MvxRequestedByType.Bookmark);
            var parameters = new { eventId = _source.Id };
            ShowViewModel<TimeTableItemViewModel>(parameters, requestedBy: requestedBy);
            _analyticsService.TrackSessionDetailsViewedEvent(String.Empty, _source.Title);
        }

        private void ShowEventQuestions()
        {
            // Records the analytics event before navigating.
            _analyticsService.TrackQuestionsViewedEvent(String.Empty, _source.Title );

            var bundle = new MvxBundle();
            bundle.Write(new { eventId = _source.Id });

            // LoadQuestionsCount is the result callback, so the count is fetched and synced again
            // when the questions screen returns.
            ShowViewModelForResult<EventQuestionListViewModel>(LoadQuestionsCount, bundle);
        }

        private bool CanShowQuestions()
        {
            return IsQuestionCountKnown;
        }

        public void OnTouch()
        {
            IsItemTouched = true;
        }

        public void OnUntouch()
        {
            IsItemTouched = false;
        }

        private bool CanShowSelf()
        {
            return EventType == ItemType.Event;
        }

        /// <summary>
        /// Reading Attachments builds and caches the list if this is its first use, then the flag
        /// is set on every attachment.
        /// </summary>
        public void SetGoneFromScreen(bool value)
        {
            
            foreach (var attachment in Attachments)
            {
                attachment.GoneFromScreen = value;
            }
        }

        public override string ScreenName => $"Event: \"{_source.Title}\"";

        /// <summary>
        /// The total rating is hidden when the conference's advanced settings disable the
        /// calculated rating; LoadRating then shows the user's own rating instead.
        /// </summary>
        public bool ShouldHideTotalRating => !new ConferenceAdvancedSettings(_conferenceManager.CurrentConference.Settings).CalculatedRatingEnabled;

        public override string ToString()
        {
            // Debug text with the type, the title (empty if null) and the scheduled start in the
            // conference time zone, formatted as month.day hour:minute and offset.
            return $"[TimeTableItem_{EventType} title={EventTitle ?? string.Empty} start={StartTime.ToString("MM.dd HH:mm zzz")}";
        }
    }
}
