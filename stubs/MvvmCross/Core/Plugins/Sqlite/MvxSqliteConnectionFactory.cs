// Stand-in for the MvvmCross 4 Sqlite plugin (MvvmCross.Plugins.Sqlite) on sqlite-net-pcl.
//
// Relative database paths are taken below the file store's root, as the app's other file access is.
using System.IO;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.File;
using SQLite;

namespace MvvmCross.Plugins.Sqlite
{
	public interface IMvxSqliteConnectionFactory
	{
		SQLiteConnection GetConnection(string address, bool storeDateTimeAsTicks = true);
	}

	public class MvxSqliteConnectionFactory : IMvxSqliteConnectionFactory
	{
		/// <summary>
		/// Opens (creating it and its folder if need be) the database at the address.
		/// </summary>
		public SQLiteConnection GetConnection(string address, bool storeDateTimeAsTicks = true)
		{
			IMvxFileStore fileStore;
			var path = !Path.IsPathRooted(address) && Mvx.TryResolve(out fileStore) ? fileStore.NativePath(address) : address;
			var folder = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(folder);
			return new SQLiteConnection(path, storeDateTimeAsTicks);
		}
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		public void EnsureLoaded()
		{
			Mvx.RegisterType<IMvxSqliteConnectionFactory, MvxSqliteConnectionFactory>();
		}
	}
}
