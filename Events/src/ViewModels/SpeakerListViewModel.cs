/*
 * Lists a conference's speakers through a contact list data provider built by the IoC container.
 * Selecting an entry shows a ContactViewModel with the speaker's properties, then reports the tap
 * with the speaker's full name.
 */
using Events.Analytics;
using Events.Components.Impl;
using Events.Conference;
using MvvmCross.Core.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;

namespace Events.ViewModels
{
    public sealed class SpeakerListViewModel : BaseContactListViewModel
    {
		private readonly IAnalyticsService _analyticsService;

		public SpeakerListViewModel(IMvxMessenger messenger, IConference conference, IAnalyticsService analyticsService)
            : base(messenger, conference)
        {
			_analyticsService = analyticsService;
            DataProvider = Mvx.IocConstruct<ContactListDataProvider>();
        }

        protected override void OnItemSelected(ContactsListItem listItem)
        {
            ShowViewModel<ContactViewModel>(listItem.AsSpeaker().ToSimplePropertyDictionary());
			_analyticsService.TrackSpeakerTapped(listItem.FullName);
        }

        public override string Title
        {
            get
            {
				var component = Conference.Settings.GetComponent<SpeakersComponent>();
	            // Uses the speakers component's configured name when the conference has one,
	            // otherwise the default speakers title.
	            return component?.Name ?? Strings.Title_speakers;
            }
        }

		public override string ScreenName
		{
			// Fixed, regardless of the component name shown in Title.
			get { return @"Speakers"; }
		}
    }
}
