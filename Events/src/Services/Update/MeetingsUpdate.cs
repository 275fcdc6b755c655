/*
 * Replaces all stored meetings with a list read from JSON and stamps each meeting with the current
 * conference's id. Apply does nothing when no conference is current. Otherwise it blocks on an
 * async local function that takes a connection lock, deletes every meeting row, and inserts the
 * new list in one transaction. On failure it rolls the transaction back and rethrows.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Events.Conference;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.Services;
using Events.Utils.Threading;
using MvvmCross.Platform;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace Events.Services.Update
{
	[Update ("networking/api/meetings/mobile?eventId=", true)]
	public class MeetingsUpdate : IUpdate
	{
		private const string LTAG = "MeetingsUpdate";
		private readonly IList<MeetingEntity> _content;

		private MeetingsUpdate (IList<MeetingEntity> content)
		{
			_content = content;
		}

		public void Apply (IUnitOfWork session)
		{
			var currentConference = Mvx.Resolve<IConferenceManager> ().CurrentConference;
			if (currentConference == null) {
				return;
			}
			async Task DeleteOld()
			{
				var conProvider = Mvx.Resolve<ISQLiteConnectionProvider>();
				using (var con = await conProvider.CreateLockAsync((EVContext)App.Context).ConfigureAwait(false))
				{
					con.Connection.BeginTransaction ();
					try {
						// Removes meetings of every conference, not only the current one, so only
						// the new list remains afterwards.
						con.Connection.DeleteAll<MeetingEntity> ();
						foreach (var meeting in _content) {
							// Overwrites whatever conference id the JSON carried, so
							// GetMeetingsAsync finds these rows under the current conference.
							meeting.ConferenceId = currentConference.Id;
							con.Connection.Insert (meeting);
						}
						con.Connection.Commit ();
					} catch (System.Exception) {
						con.Connection.Rollback ();
						throw;
					}
				}
			}
			// RunSync blocks the caller until the delete and inserts have committed or failed.
			new AsyncOperation(DeleteOld).RunSync();
		}

		[UpdateFromTxtFactoryMethod]
		public static MeetingsUpdate CreateFromJsonString (string json)
		{
			// Null, empty or JSON null input yields an empty list, which still clears all stored meetings on
			// Apply.
			var r = JsonConvert.DeserializeObject<List<MeetingEntity>> (string.IsNullOrEmpty (json) ? "[]" : json) ?? new List<MeetingEntity> ();
			return new MeetingsUpdate (r);
		}

		public bool CanUpdate
		{
			get
			{
				return true;
			}
		}

		public ResourceLoader GetResourceLoader (ConferenceContext context, System.Uri baseUpdateUri)
		{
			return null;
		}
	}
}
