/*
 * Registers the MvvmCross Sqlite plugin loader for Android startup.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Sqlite;

namespace Events.Android.Bootstrap
{
	public class SqlitePluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
	{
		public SqlitePluginBootstrap ()
		{
		}
	}
}
