/*
 * Makes the app's database storage exist by opening and closing a throwaway SQLite database named
 * ".dummy" through a nested SQLiteOpenHelper. OnCreate and OnUpgrade are empty because no schema
 * is needed, only the file on disk.
 */
using Android.Content;
using Android.Database.Sqlite;

namespace Events.Android.Utils
{
	internal sealed class DatabaseDiskStore
	{
		private readonly Context _context;

		public DatabaseDiskStore(Context applicationContext)
		{
			_context = applicationContext;
		}

		public void EnsureFolderExist()
		{
			DummyDBAdapter.Init(_context);			
		}

		#region Nested

		private sealed class DummyDBAdapter : SQLiteOpenHelper
		{
			private DummyDBAdapter(Context context) : base(context, ".dummy", null, 1) { }

			public override void OnCreate(SQLiteDatabase db)
			{

			}

			public override void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion)
			{

			}


			public static void Init(Context context)
			{
				using (var dbHelper = new DummyDBAdapter(context))
				{
					// Requesting the writable database is what creates the file; the database and
					// the helper are both closed straight away.
					dbHelper.WritableDatabase.Close();
					dbHelper.Close();
				}
			}
		}

		#endregion
	}
}
