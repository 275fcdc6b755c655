/*
 * Wraps one session entity as a list row, with display properties read live from it. These are
 * title, color, start time in the conference time zone as day of week and time, and the first
 * location's name.
 */
using System;
using System.Linq;
using Events.Domain.Entities;
using Events.Utils;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
	public class SessionListItem : MvxNavigatingObject
	{
		private readonly EventShortEntity _session;

		public SessionListItem(EventShortEntity session)
		{
			_session = session;
		}

		[Obsolete("Don't use it! \nOnly used for legacy code on ios. \nDelete it when possible!")]
		public int Id
		{
			get { return _session.Id; }
		}

		public string Title
		{
			get { return _session.Title; }
		}

		public string Color
		{
			get { return _session.Color; }
		}

		public string DayOfWeekStartTimeString
		{
			get { return TimeZoneUtils.ToConferenceTimeZone(_session.RealStartTimeUtc).ToDayOfWeekAndTime(); }
		}

		public string FirstPlace
		{
			get
			{
				// FirstPlace is null when the session has no locations.
				var firstLocation = _session.LocationList.FirstOrDefault();
				return firstLocation == null ? null : firstLocation.Name;
			}
		}

		internal EventShortEntity GetSession()
		{
			return _session;
		}
	}
}
