// Stand-in for MvvmCross 4's MvxFilePluginManager, plugin registry and bootstrap actions (MvvmCross.Platform.Plugins).
//
// A loader's platform plugin is one a bootstrap action registered, else the type "<loader namespace><postfix>.Plugin"
// in the assembly of that name or in any assembly already loaded.
using System;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.Plugins
{
	public class MvxFilePluginManager : MvxPluginManager
	{
		private readonly string _platformDllPostfix;

		public MvxFilePluginManager(string platformDllPostfix, string assemblyExtension = "")
		{
			_platformDllPostfix = platformDllPostfix;
		}

		protected override IMvxPlugin FindPlugin(Type toLoad)
		{
			Func<IMvxPlugin> registered;
			if (PlatformPlugins.TryGetValue(toLoad.Namespace, out registered))
				return registered();
			var assemblyName = toLoad.Namespace + _platformDllPostfix;
			var typeName = assemblyName + ".Plugin";
			var pluginType = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
			if (pluginType == null)
			{
				try
				{
					pluginType = Assembly.Load(new AssemblyName(assemblyName)).GetType(typeName);
				}
				catch (System.IO.FileNotFoundException)
				{
				}
			}
			if (pluginType == null)
				throw new MvxException("Could not find plugin type {0}", typeName);
			return (IMvxPlugin)Activator.CreateInstance(pluginType);
		}
	}

	/// <summary>
	/// Registers the platform plugins of loaders: Register&lt;TLoader, TPlugin&gt; makes TPlugin the platform plugin
	/// of the loader's namespace (in a plugin manager's PlatformPlugins, say).
	/// </summary>
	public class MvxLoaderPluginRegistry
	{
		private readonly System.Collections.Generic.IDictionary<string, Func<IMvxPlugin>> _loaders;

		public MvxLoaderPluginRegistry(System.Collections.Generic.IDictionary<string, Func<IMvxPlugin>> loaders)
		{
			_loaders = loaders;
		}

		public void Register<TLoader, TPlugin>()
			where TLoader : IMvxPluginLoader
			where TPlugin : IMvxPlugin, new()
		{
			_loaders[typeof(TLoader).Namespace] = () => new TPlugin();
		}
	}

	/// <summary>
	/// Run by the platform set-up: loads the plugin of TLoader once the plugin manager is registered.
	/// </summary>
	public class MvxPluginBootstrapAction<TLoader> : Platform.IMvxBootstrapAction
		where TLoader : IMvxPluginLoader
	{
		public virtual void Run()
		{
			Mvx.CallbackWhenRegistered<IMvxPluginManager>(Load);
		}

		protected virtual void Load(IMvxPluginManager manager)
		{
			manager.EnsurePluginLoaded<TLoader>();
		}
	}

	/// <summary>
	/// As MvxPluginBootstrapAction, but first makes TPlugin the platform plugin of TLoader.
	/// </summary>
	public class MvxLoaderPluginBootstrapAction<TLoader, TPlugin> : MvxPluginBootstrapAction<TLoader>
		where TLoader : IMvxPluginLoader
		where TPlugin : IMvxPlugin, new()
	{
		protected override void Load(IMvxPluginManager manager)
		{
			PreLoad(manager);
			base.Load(manager);
		}

		protected virtual void PreLoad(IMvxPluginManager manager)
		{
			var pluginManager = manager as MvxPluginManager;
			if (pluginManager == null)
				throw new MvxException("Plugin manager {0} cannot take platform plugins", manager.GetType().Name);
			pluginManager.PlatformPlugins[typeof(TLoader).Namespace] = () => new TPlugin();
		}
	}
}
