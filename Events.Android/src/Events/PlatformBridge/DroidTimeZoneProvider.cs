/*
 * Returns a conference's time zone by loading the conference through IConferenceAccessor and
 * reading its TimeZone, with conference scope for the registration.
 */
using Events.DAL.Accessors.Interface;
using Events.IOC;

namespace Events.PlatformBridge
{
	[Implementation(Scope = Scope.Conference)]
	internal sealed class DroidTimeZoneProvider : ITimeZoneProvider
	{
		readonly IConferenceAccessor _conferenceAccessor;

		public DroidTimeZoneProvider(IConferenceAccessor conferenceAccessor, Conference.IConference conference)
		{
			_conferenceAccessor = conferenceAccessor;
		}

		System.TimeZoneInfo ITimeZoneProvider.GetConferenceTimeZone(int conferenceId)
		{
			return _conferenceAccessor.GetById(conferenceId).TimeZone;
		}
	}
}
