// Stand-in for MvvmCross 4's Android set-up (MvvmCross.Droid.Platform): builds the app's MvvmCross world in two
// steps (primary: IoC, dispatcher, platform services; secondary: plugins, bootstrap actions, app, views, presenter,
// binding) with the overridables an app's Setup class adjusts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid;
using MvvmCross.Binding.Droid.Binders.ViewTypeResolvers;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Droid.Views;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Binding;

namespace MvvmCross.Droid.Platform
{
	public abstract class MvxAndroidSetup : IMvxAndroidGlobals
	{
		private readonly Context _applicationContext;

		protected MvxAndroidSetup(Context applicationContext)
		{
			_applicationContext = applicationContext;
		}

		public Context ApplicationContext
		{
			get { return _applicationContext; }
		}

		public virtual string ExecutableNamespace
		{
			get { return GetType().Namespace; }
		}

		public virtual Assembly ExecutableAssembly
		{
			get { return GetType().Assembly; }
		}

		public virtual void Initialize()
		{
			InitializePrimary();
			InitializeSecondary();
		}

		/// <summary>
		/// IoC, the main-thread dispatcher, then InitializeFirstChance and InitializePlatformServices.
		/// </summary>
		public virtual void InitializePrimary()
		{
			// Unlike MvvmCross, whose set-up keeps a state and throws an MvxException when primary
			// initialization is started a second time, this stub keeps no state, so a second call
			// makes a new IoC provider and registers every singleton again.
			var ioc = CreateIocProvider();
			Mvx.RegisterSingleton<IMvxIoCProvider>(ioc);
			Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());
			InitializeFirstChance();
			InitializePlatformServices();
		}

		/// <summary>
		/// Bootstrap actions, plugins, the app, the views, the presenter and dispatcher, then InitializeLastChance
		/// (where the binding builder is made).
		/// </summary>
		public virtual void InitializeSecondary()
		{
			// MvvmCross throws here unless primary initialization has already finished, while this
			// stub does not check the order of the two steps.
			PerformBootstrapActions();
			InitializePluginFramework();
			Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
			Mvx.RegisterSingleton<IMvxNavigationSerializer>(CreateNavigationSerializer());
			var app = CreateApp();
			Mvx.RegisterSingleton<IMvxApplication>(app);
			app.Initialize();
			InitializeViewsContainer();
			InitializeViewDispatcher();
			InitializeLastChance();
		}

		protected abstract IMvxApplication CreateApp();

		protected virtual IMvxIoCProvider CreateIocProvider()
		{
			return new MvxSimpleIoCContainer();
		}

		protected virtual void InitializeFirstChance()
		{
		}

		/// <summary>
		/// The globals, the device's clock, the lifetime monitor (top activity), saved state and activity results.
		/// </summary>
		protected virtual void InitializePlatformServices()
		{
			Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
			Mvx.RegisterSingleton<TimeProvider>(Android.Host.DeviceClock.Instance);
			var lifetimeMonitor = CreateLifetimeMonitor();
			Mvx.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(lifetimeMonitor);
			Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(lifetimeMonitor);
			Mvx.RegisterSingleton<IMvxSavedStateConverter>(new MvxSavedStateConverter());
			var intentResults = new MvxIntentResultSink();
			Mvx.RegisterSingleton<IMvxIntentResultSink>(intentResults);
			Mvx.RegisterSingleton<IMvxIntentResultSource>(intentResults);
		}

		protected virtual MvxAndroidLifetimeMonitor CreateLifetimeMonitor()
		{
			return new MvxAndroidLifetimeMonitor();
		}

		protected virtual void InitializeLastChance()
		{
			InitializeBindingBuilder();
		}

		/// <summary>
		/// Runs, once each, the bootstrap actions (creatable IMvxBootstrapAction classes) of the app's assembly.
		/// </summary>
		protected virtual void PerformBootstrapActions()
		{
			var actions = ExecutableAssembly.CreatableTypes().Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
			foreach (var type in actions)
			{
				try
				{
					((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
				}
				catch (Exception exception)
				{
					MvxTrace.Error("Bootstrap action {0} failed: {1}", type.Name, exception);
				}
			}
		}

		/// <summary>
		/// The plugin manager with its configuration source and platform plugin loaders; registering it lets the
		/// bootstrap actions waiting for it load their plugins.
		/// </summary>
		protected virtual IMvxPluginManager InitializePluginFramework()
		{
			var pluginManager = CreatePluginManager();
			pluginManager.ConfigurationSource = GetPluginConfiguration;
			var withPlatformPlugins = pluginManager as MvxPluginManager;
			if (withPlatformPlugins != null)
				AddPluginsLoaders(new MvxLoaderPluginRegistry(withPlatformPlugins.PlatformPlugins));
			Mvx.RegisterSingleton(pluginManager);
			LoadPlugins(pluginManager);
			return pluginManager;
		}

		protected virtual IMvxPluginManager CreatePluginManager()
		{
			return new MvxFilePluginManager(".Droid", ".dll");
		}

		protected virtual IMvxPluginConfiguration GetPluginConfiguration(Type plugin)
		{
			return null;
		}

		protected virtual void AddPluginsLoaders(MvxLoaderPluginRegistry registry)
		{
		}

		protected virtual void LoadPlugins(IMvxPluginManager pluginManager)
		{
		}

		protected virtual IMvxNavigationSerializer CreateNavigationSerializer()
		{
			return new MvxNavigationSerializer();
		}

		protected virtual IEnumerable<Assembly> GetViewAssemblies()
		{
			return new[] { GetType().Assembly };
		}

		protected virtual IEnumerable<Assembly> GetViewModelAssemblies()
		{
			return new[] { Mvx.Resolve<IMvxApplication>().GetType().Assembly };
		}

		protected virtual IMvxAndroidViewsContainer CreateViewsContainer(Context applicationContext)
		{
			return new MvxAndroidViewsContainer(applicationContext);
		}

		protected virtual void InitializeViewsContainer()
		{
			var container = CreateViewsContainer(ApplicationContext);
			Mvx.RegisterSingleton<IMvxViewsContainer>(container);
			Mvx.RegisterSingleton<IMvxAndroidViewsContainer>(container);
			Mvx.RegisterSingleton<IMvxAndroidViewModelLoader>(container);
			Mvx.RegisterSingleton<IMvxAndroidViewModelRequestTranslator>(container);
			container.AddAll(InitializeViewLookup());
		}

		/// <summary>
		/// View model type to view type for the views of the view assemblies: activities first, then the other views
		/// (fragments); the view model type comes from the view's type, else from its name (XView shows XViewModel).
		/// </summary>
		protected virtual IDictionary<Type, Type> InitializeViewLookup()
		{
			var viewModelsByName = GetViewModelAssemblies().Distinct().SelectMany(a => a.ExceptionSafeGetTypes())
				.Where(t => typeof(IMvxViewModel).IsAssignableFrom(t) && !t.IsAbstract)
				.GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
			var views = GetViewAssemblies().Distinct().SelectMany(a => a.ExceptionSafeGetTypes())
				.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && typeof(IMvxView).IsAssignableFrom(t))
				.OrderBy(t => typeof(Android.App.Activity).IsAssignableFrom(t) ? 0 : 1);
			var lookup = new Dictionary<Type, Type>();
			foreach (var view in views)
			{
				var viewModelType = view.FindAssociatedViewModelType() ?? ViewModelByName(view.Name, viewModelsByName);
				if (viewModelType != null && !lookup.ContainsKey(viewModelType))
					lookup[viewModelType] = view;
			}
			return lookup;
		}

		private static Type ViewModelByName(string viewName, IDictionary<string, Type> viewModelsByName)
		{
			var names = new List<string> { viewName + "Model", viewName + "ViewModel" };
			foreach (var suffix in new[] { "View", "Activity", "Fragment" })
			{
				if (viewName.EndsWith(suffix, StringComparison.Ordinal))
					names.Add(viewName.Substring(0, viewName.Length - suffix.Length) + "ViewModel");
			}
			Type type;
			return names.Select(n => viewModelsByName.TryGetValue(n, out type) ? type : null).FirstOrDefault(t => t != null);
		}

		protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
		{
			return new MvxAndroidViewPresenter();
		}

		protected virtual void InitializeViewDispatcher()
		{
			var presenter = CreateViewPresenter();
			Mvx.RegisterSingleton(presenter);
			var dispatcher = new MvxAndroidViewDispatcher(presenter);
			Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
			Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
		}

		protected virtual MvxAndroidBindingBuilder CreateBindingBuilder()
		{
			return new MvxAndroidBindingBuilder();
		}

		/// <summary>
		/// The Fill... overridables of this set-up add to the binding builder's registries as they are registered.
		/// </summary>
		protected virtual void InitializeBindingBuilder()
		{
			Mvx.CallbackWhenRegistered<IMvxValueConverterRegistry>(FillValueConverters);
			Mvx.CallbackWhenRegistered<IMvxTargetBindingFactoryRegistry>(FillTargetFactories);
			Mvx.CallbackWhenRegistered<IMvxBindingNameRegistry>(FillBindingNames);
			Mvx.CallbackWhenRegistered<IMvxViewTypeResolver>(FillViewTypes);
			CreateBindingBuilder().DoRegistration();
		}

		protected virtual IEnumerable<Assembly> ValueConverterAssemblies
		{
			get
			{
				return GetViewModelAssemblies().Concat(GetViewAssemblies())
					.Concat(new[] { typeof(MvxValueConverter).Assembly, typeof(MvxAndroidBindingBuilder).Assembly });
			}
		}

		protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
		{
			registry.Fill(ValueConverterAssemblies);
		}

		protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
		}

		protected virtual void FillBindingNames(IMvxBindingNameRegistry registry)
		{
		}

		protected virtual void FillViewTypes(IMvxViewTypeResolver resolver)
		{
			var typed = resolver as MvxViewTypeResolver;
			if (typed == null)
				return;
			typed.ViewNamespaceAbbreviations = ViewNamespaceAbbreviations;
			typed.ViewNamespaces = ViewNamespaces.ToList();
			foreach (var assembly in AndroidViewAssemblies.Distinct())
				typed.AddAssembly(assembly);
		}

		protected virtual IDictionary<string, string> ViewNamespaceAbbreviations
		{
			get { return new Dictionary<string, string> { { "Mvx", "MvvmCross.Binding.Droid.Views" } }; }
		}

		protected virtual IEnumerable<string> ViewNamespaces
		{
			get { return new List<string> { "Android.Views", "Android.Widget", "Android.Webkit", "MvvmCross.Binding.Droid.Views" }; }
		}

		protected virtual IEnumerable<Assembly> AndroidViewAssemblies
		{
			get { return new List<Assembly> { typeof(View).Assembly, typeof(MvxListView).Assembly, GetType().Assembly }; }
		}
	}
}
