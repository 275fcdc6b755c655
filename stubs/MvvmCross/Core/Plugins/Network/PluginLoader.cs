// Stand-in for MvvmCross 4's Network plugin loader (MvvmCross.Plugins.Network).
//
// It registers the REST clients and reachability, all of which work on .NET itself.
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Network.Reachability;
using MvvmCross.Plugins.Network.Rest;

namespace MvvmCross.Plugins.Network
{
	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		public void EnsureLoaded()
		{
			Mvx.RegisterType<IMvxRestClient, MvxRestClient>();
			Mvx.RegisterType<IMvxJsonRestClient, MvxJsonRestClient>();
			Mvx.RegisterType<IMvxReachability, MvxReachability>();
		}
	}
}
