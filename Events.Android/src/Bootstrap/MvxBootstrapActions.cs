/*
 * Declares nine empty MvvmCross plugin bootstrap actions, one for each plugin loader given as the
 * generic argument. Setup can find each of them by type and load the matching plugin. All of the
 * behaviour comes from the MvxPluginBootstrapAction base class, and each class differs only in its
 * type argument.
 */
namespace Events.Android.Bootstrap
{
    using Cirrious.CrossCore.Plugins;

    public class Json : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Json.PluginLoader>
    {
    }

    public class File : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.File.PluginLoader>
    {
    }

    public class ThreadUtil : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.ThreadUtils.PluginLoader>
    {
    }

    public class Sqlite : MvxPluginBootstrapAction<Cirrious.MvvmCross.Community.Plugins.Sqlite.PluginLoader>
    {
    }

    public class Network : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Network.PluginLoader>
    {
    }

    public class DownloadCache : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.DownloadCache.PluginLoader>
    {
    }

    /// <summary>
    /// Like its siblings, Color_ has no body; only the type argument decides which plugin loader it
    /// brings in.
    /// </summary>
    public class Color_ : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Color.PluginLoader>
    {
    }

    public class Visibility : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Visibility.PluginLoader>
    {
    }

    public class WebBrowser : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.WebBrowser.PluginLoader>
    {
    }
}
