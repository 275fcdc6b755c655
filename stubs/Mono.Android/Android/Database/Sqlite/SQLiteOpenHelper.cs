// Stand-in for Mono.Android's Android.Database.Sqlite open helper: opening a database makes its file under
// the app's databases folder (OnCreate the first time).
using System;
using System.IO;
using Android.Content;
using Android.Runtime;

namespace Android.Database.Sqlite
{
	[Register ("android/database/sqlite/SQLiteDatabase", DoNotGenerateAcw = true)]
	public sealed class SQLiteDatabase : Java.Lang.Object
	{
		internal SQLiteDatabase (string path, int version) { Path = path; Version = version; }
		public string Path { get; }
		public int Version { get; set; }
		public bool IsOpen { get; private set; } = true;
		public void Close () => IsOpen = false;
	}

	[Register ("android/database/sqlite/SQLiteOpenHelper", DoNotGenerateAcw = true)]
	public abstract class SQLiteOpenHelper : Java.Lang.Object
	{
		readonly Context context;
		readonly string name;
		readonly int version;
		SQLiteDatabase database;

		protected SQLiteOpenHelper (Context context, string name, Java.Lang.Object factory, int version)
		{
			this.context = context;
			this.name = name;
			this.version = version;
		}
		protected SQLiteOpenHelper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public string DatabaseName => name;

		public abstract void OnCreate (SQLiteDatabase db);
		public abstract void OnUpgrade (SQLiteDatabase db, int oldVersion, int newVersion);
		public virtual void OnOpen (SQLiteDatabase db) { }

		public SQLiteDatabase WritableDatabase => Open ();
		public SQLiteDatabase ReadableDatabase => Open ();

		SQLiteDatabase Open ()
		{
			if (database?.IsOpen == true)
				return database;
			var path = context.GetDatabasePath (name).Path;
			Directory.CreateDirectory (System.IO.Path.GetDirectoryName (path));
			// Opening never calls OnUpgrade here, and an existing file counts as current, unlike
			// Android, which calls OnUpgrade when the database's stored version is older than the
			// helper's.
			var created = !File.Exists (path);
			if (created)
				File.WriteAllBytes (path, new byte [0]);
			database = new SQLiteDatabase (path, version);
			if (created)
				OnCreate (database);
			OnOpen (database);
			return database;
		}

		public void Close () => database?.Close ();
	}
}
