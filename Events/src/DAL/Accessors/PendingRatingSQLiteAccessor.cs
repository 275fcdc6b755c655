/*
 * Keeps pending ratings in SQLite for the conference that is current when each call runs. Each
 * method opens its own connection and disposes it afterwards. Add and Delete run inside an
 * explicit transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using Events.Services;
using SQLite;
using Events;

namespace Events.DAL.Accessors
{
	[Events.IOC.Implementation(Scope = Events.IOC.Scope.Prototype)]
	internal sealed class PendingRatingSQLiteAccessor : IPendingRatingAccessor
	{
		private readonly ISQLiteConnectionProvider _connectionProvider;

		private readonly IConferenceManager _conferenceManager;

		public PendingRatingSQLiteAccessor(
			ISQLiteConnectionProvider connectionProvider,
			IConferenceManager conferenceManager
		)
		{
			_connectionProvider = connectionProvider;
			_conferenceManager = conferenceManager;
		}

		private SQLiteConnection CreateConnection()
		{
			// The connection depends on CurrentConference at call time, so switching conferences
			// makes later calls use that conference's context.
			return _connectionProvider.Create((EVContext)_conferenceManager.CurrentConference.Context);
		}

		List<PendingRating> IPendingRatingAccessor.GetAll()
		{
			using (var connection = CreateConnection())
			{
				return connection.Table<PendingRating>().ToList();
			}
		}

		void IPendingRatingAccessor.Add(PendingRating entity)
		{
			using (var connection = CreateConnection())
			{
				connection.BeginTransaction();
				try
				{
					// Insert is called without first looking for an existing row with the same
					// session.
					connection.Insert(entity);
					connection.Commit();
				}
				catch (Exception)
				{
					// Any exception rolls back the transaction and is not rethrown, so the caller
					// cannot tell that the write failed.
					connection.Rollback();
				}
			}
		}

		bool IPendingRatingAccessor.Any()
		{
			using (var connection = CreateConnection())
			{
				// Any runs against the table query, so no rows are loaded just to count them.
				return connection.Table<PendingRating>().Any();
			}
		}

		void IPendingRatingAccessor.Delete(PendingRating entity)
		{
			using (var connection = CreateConnection())
			{
				connection.BeginTransaction();

				try
				{
					connection.Delete(entity);
					connection.Commit();
				}
				catch (Exception)
				{
					// As in Add, a failed delete is rolled back and the caller is not told.
					connection.Rollback();
				}
			}
		}
	}
}
