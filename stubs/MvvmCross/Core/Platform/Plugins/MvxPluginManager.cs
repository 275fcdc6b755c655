// Stand-in for MvvmCross 4's plugin interfaces and plugin manager (MvvmCross.Platform.Plugins).
//
// Plugin loaders, platform plugins found by the loader's namespace, and their configuration.
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.Plugins
{
	public interface IMvxPlugin
	{
		void Load();
	}

	public interface IMvxPluginConfiguration
	{
	}

	public interface IMvxConfigurablePlugin : IMvxPlugin
	{
		void Configure(IMvxPluginConfiguration configuration);
	}

	public interface IMvxPluginLoader
	{
		void EnsureLoaded();
	}

	public interface IMvxConfigurablePluginLoader : IMvxPluginLoader
	{
		void Configure(IMvxPluginConfiguration configuration);
	}

	public interface IMvxPluginManager
	{
		/// <summary>
		/// Gives the configuration for a plugin loader type or a platform plugin type (null: none).
		/// </summary>
		Func<Type, IMvxPluginConfiguration> ConfigurationSource { get; set; }

		void EnsurePluginLoaded<TLoader>() where TLoader : IMvxPluginLoader;
		void EnsurePlatformAdaptionLoaded<TLoader>() where TLoader : IMvxPluginLoader;
	}

	public abstract class MvxPluginManager : IMvxPluginManager
	{
		private readonly HashSet<string> _loaded = new HashSet<string>();

		/// <summary>
		/// Platform plugins registered by bootstrap actions, by the namespace of their plugin loader.
		/// </summary>
		public IDictionary<string, Func<IMvxPlugin>> PlatformPlugins { get; } = new Dictionary<string, Func<IMvxPlugin>>();

		public Func<Type, IMvxPluginConfiguration> ConfigurationSource { get; set; }

		/// <summary>
		/// Once per loader type: the loader's static Instance (else a new one) is configured if it asks to be and
		/// told to load.
		/// </summary>
		public void EnsurePluginLoaded<TLoader>() where TLoader : IMvxPluginLoader
		{
			if (!MarkLoaded(typeof(TLoader), "loader"))
				return;
			var instanceField = typeof(TLoader).GetField("Instance", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			var loader = (IMvxPluginLoader)(instanceField != null ? instanceField.GetValue(null) : Activator.CreateInstance(typeof(TLoader)));
			var configurable = loader as IMvxConfigurablePluginLoader;
			if (configurable != null)
				configurable.Configure(ConfigurationFor(typeof(TLoader)));
			loader.EnsureLoaded();
		}

		/// <summary>
		/// Once per loader type: finds the platform's plugin for it, configures it if it asks to be, loads it.
		/// </summary>
		public void EnsurePlatformAdaptionLoaded<TLoader>() where TLoader : IMvxPluginLoader
		{
			if (!MarkLoaded(typeof(TLoader), "platform"))
				return;
			var plugin = FindPlugin(typeof(TLoader));
			if (plugin == null)
				throw new MvxException("No platform plugin found for {0}", typeof(TLoader).FullName);
			var configurable = plugin as IMvxConfigurablePlugin;
			if (configurable != null)
				configurable.Configure(ConfigurationFor(plugin.GetType()));
			plugin.Load();
		}

		protected abstract IMvxPlugin FindPlugin(Type toLoad);

		private IMvxPluginConfiguration ConfigurationFor(Type type)
		{
			return ConfigurationSource == null ? null : ConfigurationSource(type);
		}

		private bool MarkLoaded(Type type, string kind)
		{
			lock (_loaded)
				return _loaded.Add(kind + ":" + type.AssemblyQualifiedName);
		}
	}
}
