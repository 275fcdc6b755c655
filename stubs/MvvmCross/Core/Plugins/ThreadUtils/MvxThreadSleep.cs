// Stand-in for MvvmCross 4's ThreadUtils plugin (MvvmCross.Plugins.ThreadUtils).
using System;
using System.Threading;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.ThreadUtils
{
	public interface IMvxThreadSleep
	{
		void Sleep(TimeSpan t);
	}

	public class MvxThreadSleep : IMvxThreadSleep
	{
		public void Sleep(TimeSpan t)
		{
			Thread.Sleep(t);
		}
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		public void EnsureLoaded()
		{
			Mvx.RegisterType<IMvxThreadSleep, MvxThreadSleep>();
		}
	}
}
