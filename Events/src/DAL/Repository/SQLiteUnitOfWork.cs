/*
 * Wraps one SQLite connection as a unit of work. The connection opens on first access to
 * Connection, using the given context or the current conference's context, and begins a
 * transaction unless that was turned off. Save commits that transaction and Cancel rolls it back;
 * disposing rolls back anything uncommitted and closes the connection.
 */
using System;
using MvvmCross.Platform;
using SQLite;
using Events.Services;

namespace Events.DAL.Repository
{

	internal class SQLiteUnitOfWork : IUnitOfWork
	{
		const string Name = "events.db";
		bool _createTransaction;
		EVContext _context;
		SQLiteConnection _connection;


		public SQLiteUnitOfWork (EVContext context, bool createTransaction = true)
		{
			_createTransaction = createTransaction;
			_context = context;
		}

		public SQLiteUnitOfWork (bool createTransaction = true) :
			this ((EVContext)Mvx.Resolve<IConferenceManager>().CurrentConference.Context, createTransaction)
		{
		}

		public SQLiteConnection Connection
		{
			get
			{
				// A unit of work that never reads Connection never opens the database.
				if (_connection == null)
				{
					_connection = Mvx.Resolve<ISQLiteConnectionProvider>().Create(_context);

					if (_createTransaction)
						_connection.BeginTransaction();
				}
			
				return _connection;
			}

			private set { _connection = value; }
		}

		public void Save ()
		{
			// Throws when no transaction is open, for example when createTransaction was false or
			// after an earlier Save or Cancel.
			if (Connection.IsInTransaction)
				Connection.Commit ();
			else
				throw IllegalStateException;
		}

		public void Cancel ()
		{
			if (Connection.IsInTransaction)
				Connection.Rollback ();
			else
				throw IllegalStateException;
		}


		#region IDisposable implementation
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~SQLiteUnitOfWork()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_connection != null)
				{
					// Work that was never saved is rolled back, not committed, before closing.
					if (_connection.IsInTransaction)
						_connection.Rollback();

					_connection.Dispose ();
				}

				_connection = null;
			}
		}

		#endregion

		static Exception DisposedException
		{
			get { return new ObjectDisposedException ("Connection disposed"); }
		}

		static Exception IllegalStateException
		{
			get { return new InvalidOperationException("Illegal work state: " ); }
		}
	
	}
}
