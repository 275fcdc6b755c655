/*
 * Extends MvvmCross's file plugin manager so a plugin can come from a factory delegate registered
 * under the plugin type's namespace. Lookup falls back to the base search when no delegate is
 * registered.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Plugins;

namespace Events.Plugins
{
	public class LoaderFilePluginManager 
        : MvxFilePluginManager
	{
	    readonly Dictionary<string, Func<IMvxPlugin>> _finders 
            = new Dictionary<string, Func<IMvxPlugin>>();

		public LoaderFilePluginManager(
                string platformDllPostfix, 
                string assemblyExtension = "")
            : base(platformDllPostfix, assemblyExtension)
		{
		}

		public IDictionary<string, Func<IMvxPlugin>> Finders {
			get { return _finders; }
		}

		protected override IMvxPlugin FindPlugin(Type toLoad)
		{
			string ns = toLoad.Namespace;
			if (String.IsNullOrEmpty(ns))
				throw new MvxException("Invalid plugin type {0}", toLoad);

			Func<IMvxPlugin> finder;
			// A registered finder takes precedence over the base loader; a type without a
			// namespace is rejected before any lookup.
			if (_finders.TryGetValue(ns, out finder))
				return finder();
			
			return base.FindPlugin(toLoad);
		}
	}
}
