// Stand-in for MvvmCross 4's Color plugin loader (MvvmCross.Plugins.Color).
//
// MvxColor itself is in MvvmCross.Platform.UI, and the conversion to native colours is the platform's.
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Color
{
	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		/// <summary>
		/// The portable part registers no service.
		/// </summary>
		public void EnsureLoaded()
		{
		}
	}
}
