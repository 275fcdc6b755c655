/*
 * Plugin bootstrap action that has MvvmCross load the Sqlite plugin's PluginLoader.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Sqlite;

namespace Events.Bootstrap
{
    public class SqlitePluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
