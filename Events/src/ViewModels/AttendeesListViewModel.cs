/*
 * Attendee list screen: reuses BaseContactListViewModel with the attendees title string and the
 * screen name "Attendees".
 */
namespace Events.ViewModels
{
	public sealed class AttendeesListViewModel : BaseContactListViewModel
	{

		public AttendeesListViewModel(MvvmCross.Plugins.Messenger.IMvxMessenger messenger, Events.Conference.IConference conference) : base(messenger, conference){}

		public override string Title{ get {return Strings.Segment_attendees;} }

		public override string ScreenName { get { return "Attendees"; } }
	}
}
