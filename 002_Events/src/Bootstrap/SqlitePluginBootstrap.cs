using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;

namespace Events.Bootstrap
{
    /// <summary>
    /// Makes MvvmCross load the SQLite plugin at start-up.
    /// </summary>
    public class SqlitePluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
