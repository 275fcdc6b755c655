/*
 * Reads and writes meeting rows in a SQLite table. Every operation first awaits a connection lock
 * from the injected provider for the current app context and releases it when the lock is
 * disposed. Queries filter by conference id, speaker id or row id and run inside the lock.
 * Single-entity saves and deletes go through a helper that wraps the action in a transaction,
 * commits on success, and rolls back and rethrows on any exception. Clearing a conference's
 * meetings runs without an explicit transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Events.DAL.Accessors;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.IOC;
using Events.Services;
using SQLite;

namespace Events.DAL.Accessors
{
	[Implementation(Scope = Scope.Prototype)]
	internal sealed class MeetingAccessor : IMeetingAccessor
	{
		private readonly ISQLiteConnectionProvider _connectionProvider;

		public MeetingAccessor (ISQLiteConnectionProvider connectionProvider)
		{
			_connectionProvider = connectionProvider;
		}

		public async Task<List<MeetingEntity>> GetMeetingsAsync (int conferenceId)
		{
			// ReSharper disable once UseDisposeAwareInitializer
			using (var sess = await CreateLockAsync ().ConfigureAwait (false)) {
				var meetings = sess.Connection
									.Table<MeetingEntity>()
									.Where(m => m.ConferenceId == conferenceId);
				// ToList runs the query while the lock is still held; returning the lazy query
				// would run it after disposal.
				return meetings.ToList ();
			}
		}

		public async Task<MeetingEntity> FindWithSpeakerId (int conferenceId, int speakerId)
		{
			// ReSharper disable once UseDisposeAwareInitializer
			using (var sess = await CreateLockAsync ().ConfigureAwait (false)) {
				var meetings = sess.Connection
									.Table<MeetingEntity>()
									.Where(m => m.ConferenceId == conferenceId && m.InvitedId == speakerId);

				// Yields null when the speaker has no meeting in that conference; with several
				// matches, no ordering picks which one is returned.
				return meetings.FirstOrDefault ();
			}
		}

		public async Task<MeetingEntity> GetById(int id)
		{
			// ReSharper disable once UseDisposeAwareInitializer
			using (var sess = await CreateLockAsync().ConfigureAwait (false))
			{
				// Yields null when no row has this id.
				return sess.Connection.Table<MeetingEntity>().FirstOrDefault(x => x.Id == id);
			}
		}

		public async Task CreateOrUpdateAsync (MeetingEntity entity)
		{
			// InsertOrReplace overwrites an existing row with the same primary key instead of
			// failing on the duplicate.
			await InvokeInTransaction (con => con.InsertOrReplace (entity)).ConfigureAwait (false);
		}

		public async Task DeleteAsync (MeetingEntity entity)
		{
			await InvokeInTransaction (con => con.Delete (entity)).ConfigureAwait (false);
		}

		public async Task ClearAsync (int conferenceId)
		{
			// ReSharper disable once UseDisposeAwareInitializer
			using (var session = await CreateLockAsync ().ConfigureAwait (false)) {
				session.Connection
					   .Table<MeetingEntity>()
					   .Delete(m => m.ConferenceId == conferenceId);
			}
		}

		private Task<SQLiteConnectionLock> CreateLockAsync ()
		{
			return _connectionProvider.CreateLockAsync ((EVContext)App.Context);
		}

		private async Task InvokeInTransaction (Action<SQLiteConnection> action)
		{
			// ReSharper disable once UseDisposeAwareInitializer
			using (var session = await CreateLockAsync ().ConfigureAwait (false)) {
				// The transaction is opened inside the lock so no other locked operation can
				// interleave with it.
				session.Connection.BeginTransaction ();
				try {
					action (session.Connection);
					session.Connection.Commit ();
				} catch (Exception) {
					session.Connection.Rollback ();
					// Rethrowing after rollback lets the awaiting caller see the original failure.
					throw;
				}
			}
		}
	}
}
