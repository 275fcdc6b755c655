/*
 * Stores UpdateInfo rows, keyed by name and locale, in the SQLite database that the connection
 * provider opens for the conference's context. Each operation opens its own connection and
 * disposes of it when done. AddOrUpdate first looks up the stored row with a separate connection
 * and copies its Id onto the incoming record. It then writes with InsertOrReplace, so one name and
 * locale pair keeps a single row.
 */
using System;
using System.Linq;
using Events.Conference;
using Events.DAL.Accessors.Interface;
using Events.IOC;
using Events.Services;

namespace Events.DAL.Accessors
{
	[Implementation(Scope = Scope.Prototype)]
	internal sealed class UpdateVersionsAccessor : IUpdateVersionsAccessor
	{
		private readonly ISQLiteConnectionProvider _sqliteConnectionProvider;
		private readonly EVContext _context;

		public UpdateVersionsAccessor(ISQLiteConnectionProvider sqliteConnectionProvider, IConference conference)
		{
			_sqliteConnectionProvider = sqliteConnectionProvider;
			// The context is captured once at construction, so every connection this instance
			// opens targets the same context.
			_context = conference.Context;
		}

		private SQLite.SQLiteConnection CreateConnection()
		{
			return _sqliteConnectionProvider.Create(_context);
		}

		/// <summary>
		/// Returns the first row that matches both name and locale, or null when there is none.
		/// </summary>
		private UpdateInfo GetInfoInternal(string name, string locale)
		{
			using (var connection = CreateConnection())
			{
				return connection
					.Table<UpdateInfo>()
					.Where(i => i.Name == name && i.Locale == locale)
					.FirstOrDefault();
			}
		}
		
		UpdateInfo IUpdateVersionsAccessor.GetInfo(string name, string locale)
		{
			if (name == null)
			{
				throw new ArgumentNullException(nameof(name));
			}

			return GetInfoInternal(name, locale);
		}
		
		void IUpdateVersionsAccessor.AddOrUpdate(UpdateInfo info)
		{
			if (info == null)
			{
				throw new ArgumentNullException(nameof(info));
			}

			if (info.Name == null)
			{
				throw new ArgumentException("info.name == null");
			}

			var old = GetInfoInternal(info.Name, info.Locale);

			if (old != null)
			{
				// Reusing the stored Id makes InsertOrReplace overwrite that row instead of adding
				// a second row for the same name and locale.
				info.Id = old.Id;
			}

			using (var connection = CreateConnection())
			{
				connection.BeginTransaction();
				try
				{
					connection.InsertOrReplace(info);
					connection.Commit();
				}
				catch (Exception)
				{
					connection.Rollback();
				}
			}
		}
		
		void IUpdateVersionsAccessor.ClearAll(string name)
		{
			using (var connection = CreateConnection())
			{
				try
				{
					connection.BeginTransaction();

					// ToList loads all matching rows before the first delete, so the query is not
					// enumerated while rows are being removed.
					foreach (var info in connection.Table<UpdateInfo>().Where(i => i.Name == name).ToList())
					{
						connection.Delete(info);
					}

					connection.Commit();
				}
				catch (Exception)
				{
					connection.Rollback();
					throw;
				}
			}
		}
		
		void IUpdateVersionsAccessor.ClearAllNotMatchingLocale(string name, string locale)
		{
			using (var connection = CreateConnection())
			{
				try
				{
					connection.BeginTransaction();

					// Deletes every row for the name whose locale differs. For example, with rows
					// en, de and fr and locale de, the en and fr rows are removed.
					foreach (var info in connection.Table<UpdateInfo>().Where(i => i.Name == name && i.Locale != locale).ToList())
					{
						connection.Delete(info);
					}

					connection.Commit();
				}
				catch (Exception)
				{
					connection.Rollback();
					throw;
				}
			}
		}
	}
}
