/*
 * Messenger message announcing that a report's favourite state changed, carrying the conference id
 * and the report id.
 */
using MvvmCross.Plugins.Messenger;

namespace Events.Utils.Messaging
{
	public class FavoriteReportChangedMessage : MvxMessage
	{
		public FavoriteReportChangedMessage(object sender, int conferenceId, int reportId)
			: base(sender)
		{
			ConferenceId = conferenceId;
			ReportId = reportId;
		}

		public int ConferenceId { get; private set; }

		public int ReportId { get; private set; }
	}
}
