/*
 * Configures the MvvmCross Android host for the app. It builds the app object and IoC container,
 * fills the container in ordered phases, and wires up views, bindings, converters and plugins.
 * InitializeFirstChance loads the bundled XML settings and registers IAppSettings, which
 * InitializePlatformServices and InitializeLastChance then resolve, so that phase must run first.
 * InitializeLastChance registers the remaining platform types and sets the default culture. It
 * then starts notifications, conference, chat, push and analytics, may reopen the last conference,
 * and ends with a background clock check. Several objects are registered under two interfaces so
 * that producers and consumers share one instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Net;
using Events.Analytics;
using Events.Android.App.Permissions;
using Events.Android.Azure;
using Events.Android.Bindings;
using Events.Android.MVX;
using Events.Android.MVX.BindingBuilder;
using Events.Android.Plugins.FileStore;
using Events.Android.Plugins.PushNotifications;
using Events.Android.Presentation;
using Events.Android.Services;
using Events.Android.Services.iBeacons;
using Events.Android.Services.Notifications;
using Events.Android.Services.PushNotifications;
using Events.Android.Utils;
using Events.Android.Views;
using Events.AppSettings;
using Events.AppSettings.Configuration;
using Events.Data.DTO;
using Events.Logging;
using Events.Net.Reachability;
using Events.PlatformBridge;
using Events.Plugins;
using Events.Services;
using Events.Services.Alert;
using Events.Services.Chat;
using Events.Services.Download;
using Events.Services.iBeacons;
using Events.Services.Localization;
using Events.Services.MobileServiceSync;
using Events.Services.Notifications;
using Events.Services.Schedule;
using Events.Time;
using Events.Utils;
using Events.Utils.Threading;
using Events.ValuesConversion;
using Microsoft.WindowsAzure.Mobile.Ext;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.Parse.Binders.Source;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Plugins.Color;
using MvvmCross.Plugins.Color.Droid;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.File.Droid;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.Network;
using MvvmCross.Plugins.Network.Reachability;
using MvvmCross.Plugins.Network.Rest;
using MvvmCross.Plugins.ResourceLoader;
using MvvmCross.Plugins.ResourceLoader.Droid;
using MvvmCross.Plugins.Sqlite.Droid;
using MvvmCross.Plugins.ThreadUtils;
using MvvmCross.Plugins.Visibility;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Parse.Binders.Source;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platform.Plugins;
using IPermissionsRequestResultSource = Events.Android.App.Permissions.IPermissionsRequestResultSource;
using MvxTrace = MvvmCross.Platform.Platform.MvxTrace;

namespace Events.Android
{
	internal sealed class Setup : MvxAndroidSetup
	{
		/// <summary>
		/// Passes the context to the base setup, which exposes it as ApplicationContext; that
		/// context is used below for assets, the database folder, analytics and push registration.
		/// </summary>
		public Setup(Context ctx)
			: base(ctx)
		{
		}

		protected override IMvxApplication CreateApp()
		{
			return new Events.App(GetType().Assembly);
		}

		protected override IMvxIoCProvider CreateIocProvider()
		{
			return new MvxIocContainer();
		}

		protected override void InitializeFirstChance()
		{
			base.InitializeFirstChance();

			Mvx.RegisterSingleton<IPlatformInfo>(new PlatformBridge.PlatformInfo());
			// Registers IAppSettings and ISocialSettings. Every later phase resolves IAppSettings,
			// so this call must stay in the first phase.
			LoadAndRegisterAppSettings();
			Events.DAL.BootRequiredDependenciesHelper.RegisterRequiredTypes();

			// A lazy singleton: the BundleProvider is built on first resolve, not here.
			Mvx.LazyConstructAndRegisterSingleton<IBundleProvider, BundleProvider>();
			// RegisterType creates a fresh Preferences on each resolve, unlike the singletons
			// around it.
			Mvx.RegisterType<IPreferences, PlatformBridge.Preferences>();

			// Each binding context request gets a new MvxAndroidBindingContext.
			Mvx.RegisterType<IMvxBindingContext, MvxAndroidBindingContext>();
		}

		protected override void InitializePlatformServices()
		{
			base.InitializePlatformServices();

			// The logger level comes from the settings loaded in InitializeFirstChance. One
			// DroidLog instance serves both the Logger and ILogWriter registrations.
			var log = new DroidLog(Mvx.Resolve<IAppSettings>().LoggerLevel);
			Mvx.RegisterSingleton<Events.Services.Logger>(log);
			Mvx.RegisterSingleton<ILogWriter>(log);

			INotificationSettingsManager notificationSettingsManager;
			// Preview builds get PreviewSettings; every other kind gets the Android manager built
			// from the app settings.
			if (AppEnvironment.ApplicationKind == ApplicationKind.Preview)
			{
				notificationSettingsManager = new PreviewSettings();
			}
			else
			{
				notificationSettingsManager = new AndroidNotificationSettingsManager(Mvx.Resolve<IAppSettings>());
			}
			Mvx.RegisterSingleton<INotificationSettingsManager>(notificationSettingsManager);

			Mvx.RegisterType<IPreferences, PlatformBridge.Preferences>();

			// These lazy singletons are built only when first resolved, so their constructors can
			// rely on anything registered before that first use.
			Mvx.LazyConstructAndRegisterSingleton<AzureServices, AzureServices>();
			Mvx.LazyConstructAndRegisterSingleton<IGlobalPreferences, PlatformBridge.GlobalPreferences>();
			Mvx.LazyConstructAndRegisterSingleton<INetworkReachability, PlatformBridge.DroidReachability>();
			Mvx.LazyConstructAndRegisterSingleton<IMobileServiceSyncDatabase, AndroidMobileServiceSyncDatabase>();
			Mvx.LazyConstructAndRegisterSingleton<IDeviceIdService, DeviceIdService>();
			Mvx.LazyConstructAndRegisterSingleton<IBeaconsTrackerService, AndroidBeaconsTrackerService>();

			// One router instance is registered as both sink and source, so responses pushed into
			// the sink reach whoever listens on the source.
			var alertServiceResponseProcessor = new AlertServiceResponseRouter();
			Mvx.RegisterSingleton<IAlertServiceResponseSink>(alertServiceResponseProcessor);
			Mvx.RegisterSingleton<IAlertServiceResponseSource>(alertServiceResponseProcessor);

			// Permission results use the same pattern: the sink and the source resolve to one
			// PermissionsRequestResultRouter.
			var permissionRequestsProcessor = new PermissionsRequestResultRouter();
			Mvx.RegisterSingleton<IPermissionRequestResultSink>(permissionRequestsProcessor);
			Mvx.RegisterSingleton<IPermissionsRequestResultSource>(permissionRequestsProcessor);
		}

		/// <summary>
		/// Builds the analytics service from the configured tracking ID and the application
		/// context. It must run before anything resolves IAnalyticsService, such as
		/// TrackApplicationOpened in InitializeLastChance.
		/// </summary>
		private void RegisterAnalitycs()
		{
			var googleAnalyticsId = Mvx.Resolve<IAppSettings>().GoogleAnalyticsId;
			Mvx.RegisterSingleton<IAnalyticsService>(new Analytics.AndroidGoogleAnalyticsService(googleAnalyticsId, ApplicationContext));
		}

		/// <summary>
		/// Reopens the conference that was open when the app last ran, unless the build is the
		/// Feedback kind. The bundle is non-preview and carries the stored conference ID and the
		/// server mode from settings; it is handed to OpenDownloadedConference through
		/// AsyncOperation.RunSync.
		/// </summary>
		private void RestoreConference()
		{
			if (Mvx.Resolve<IAppSettings>().ApplicationKind == ApplicationKind.Feedback)
			{
				return;
			}

			var preferences = Mvx.Resolve<IGlobalPreferences>();
			if (preferences.IsAnyConferenceOpened())
			{
				new AsyncOperation(async () =>
				{
					var helper = OpenConferenceHelper.Create();
					var bundle = new ConferenceStartupBundle
					{
						ConferenceId = preferences.GetOpenedConferenceId(),
						IsPreview = false,
						ServerMode = Mvx.Resolve<IAppSettings>().ServerMode,
					};

					await helper.OpenDownloadedConference(bundle);
				}).RunSync();
			}
		}

		/// <summary>
		/// Checks over REST whether the device clock may be wrong and, if so, schedules an alert.
		/// Being async void, it returns to InitializeLastChance at its first await, so the check
		/// completes after setup has moved on.
		/// </summary>
		private async void SyncTime()
		{
			var restClient = Mvx.Resolve<IMvxJsonRestClient>();
			var isTimeIncorrect = await new GlobalTimeAccessor(restClient).CheckTimeIsPossiblyIncorrectAsync();

			if (isTimeIncorrect)
			{
				// Through nameof, the uniqueness identifier is the text
				// DateChangedBroadcastReceiver#IncorrectTimeAlertId, so this alert shares its key
				// with any alert built from the same expression.
				var incorrectTimeAlert = new DialogAlert.Builder(Strings.Alert_IncorrectTimeTitle, Strings.Alert_IncorrectTimeMessage)
					.WithUniquenessIdentifier($"{nameof(DateChangedBroadcastReceiver)}#{nameof(DateChangedBroadcastReceiver.IncorrectTimeAlertId)}")
					.WithPositive(Strings.Common_OK)
					.Build();

				AlertService.Instance.Schedule(incorrectTimeAlert);
			}
		}

		/// <summary>
		/// The typeface manager is registered before the base call because the base Android setup
		/// builds the binding builder there, and CreateBindingBuilder resolves
		/// IAndroidTypefaceManager.
		/// </summary>
		protected override void InitializeLastChance()
		{
			var typefaceManager = new AndroidTypefaceManager();
			typefaceManager.Initialize();
			Mvx.RegisterSingleton<IAndroidTypefaceManager>(typefaceManager);

			base.InitializeLastChance();

			// The database folder is created before the services below are resolved.
			new DatabaseDiskStore(ApplicationContext).EnsureFolderExist();

			RegisterAnalitycs();
			// Runs after base.InitializeLastChance and before the crash reporter and services are
			// resolved, so those can depend on the types it registers.
			RegisterPlatformSpecificTypes();

			InitializeCrashReporter();

			// The culture chosen for database content becomes the default culture before the
			// notification, conference and chat services are resolved.
			RegisterLocalization(Mvx.Resolve<ICultureInfoProvider>().GetPreferredCultureForType(CultureInfoType.Database));

			Mvx.Resolve<NotificationController>().EnsureInitialized();
			Mvx.Resolve<IConferenceInitializer>().InitializeOnStartup();
			Mvx.Resolve<IChatService>().Initialize();

			RegisterForPushNotifications(ApplicationContext);

			Mvx.Resolve<IAnalyticsService>().TrackApplicationOpened();
			RestoreConference();

			// Raises the .NET limit on concurrent HTTP connections per host, used by
			// HttpWebRequest-based clients, to 8.
			ServicePointManager.DefaultConnectionLimit = 8;

			SyncTime();
		}

		/// <summary>
		/// Push registration is skipped when PushInitializer reports the installation as not valid;
		/// otherwise it registers with the sender IDs held by PushHandlerBroadcastReceiver.
		/// </summary>
		private void RegisterForPushNotifications(Context context)
		{
			if (PushInitializer.IsInstallationValid(context))
			{
				PushInitializer.Initialize(context, PushHandlerBroadcastReceiver.SENDER_IDS);
			}
		}

		private static void RegisterPlatformSpecificTypes()
		{
			Mvx.RegisterType<IMvxReachability, MvxReachability>();

			Mvx.RegisterType<ITelmeria, TelmeriaDroid>();

			Mvx.LazyConstructAndRegisterSingleton<ICryptoService, CryptoService>();
			Mvx.LazyConstructAndRegisterSingleton<AzureServices, AzureServices>();
			Mvx.LazyConstructAndRegisterSingleton<IMobileServiceSyncDatabase, AndroidMobileServiceSyncDatabase>();
			Mvx.LazyConstructAndRegisterSingleton<ICryptoService, CryptoService>();
			Mvx.RegisterType<IFileOpenService, FileOpenService>();
			Mvx.LazyConstructAndRegisterSingleton<IDownloadTaskFactory, DownloadTaskFactory>();
			Mvx.LazyConstructAndRegisterSingleton<AbstractNotificationService, NotificationService>();
			Mvx.LazyConstructAndRegisterSingleton<IDeviceIdService, DeviceIdService>();
			Mvx.LazyConstructAndRegisterSingleton<ISystemSettings, AndroidSystemSettings>();
		}

		/// <summary>
		/// Adds the app's own view binding targets after the MvvmCross defaults.
		/// </summary>
		protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
			base.FillTargetFactories(registry);

			new ViewBindingConfiguration(registry).Configure();
		}

		/// <summary>
		/// Starts the crash reporter with an empty user, so reports begin without a user identity.
		/// </summary>
		private static void InitializeCrashReporter()
		{
			var reporter = Mvx.Resolve<ICrashReporter>();
			reporter.Initialize();
			reporter.RegisterUser(CrashReporterUser.Empty);
		}

		private static void PreloadSchedule()
		{
			if (Mvx.Resolve<IAppSettings>().ApplicationKind != ApplicationKind.Feedback)
			{
				return;
			}

			// Force schedule initialization
			var schedule = Mvx.Resolve<IScheduleCalculatorService>().Schedule;
		}

		private void EnsureAllBaseDirectoriesExists()
		{
			var platformPathProvider = Mvx.Resolve<IPlatformPathProvider>();
			var fileStoreService = Mvx.Resolve<IMvxFileStore>();
			fileStoreService.EnsureFolderExists(platformPathProvider.LocalPath);
		}

		/// <summary>
		/// Sets both the UI and the formatting culture defaults for the app domain; threads that
		/// set their own culture are not affected.
		/// </summary>
		private void RegisterLocalization(CultureInfo culture)
		{
			CultureInfo.DefaultThreadCurrentUICulture = culture;
			CultureInfo.DefaultThreadCurrentCulture = culture;
		}

		protected override IMvxPluginConfiguration GetPluginConfiguration(Type plugin)
		{
			return MvxPluginConfigurationFactory.CreateConfiguration(plugin);
		}

		protected override IMvxPluginManager CreatePluginManager()
		{
			return new LoaderFilePluginManager(".Droid", ".dll");
		}

		protected override void AddPluginsLoaders(MvxLoaderPluginRegistry registry)
		{
			// Maps the MvvmCross File plugin loader to this app's FileStore plugin, and does so
			// before the base loaders are added.
			registry.Register<MvvmCross.Plugins.File.PluginLoader, Plugins.FileStore.Plugin>();

			base.AddPluginsLoaders(registry);
		}

		protected override void FillValueConverters(IMvxValueConverterRegistry registry)
		{
			base.FillValueConverters(registry);

			// Value converters found in this assembly are added after the MvvmCross defaults.
			var assembly = GetType().Assembly;
			InitializationHelper.FillValueConverters(registry, assembly);
		}

		protected override IMvxAndroidViewPresenter CreateViewPresenter()
		{
			// Views are looked up only in this assembly. The presenter is registered as both the
			// MvvmCross presenter and the intent translator, so both resolve to the instance
			// returned.
			var viewAssemblies = new[] { GetType().Assembly };
			var viewPresenter = new AndroidViewPresenter(viewAssemblies);
			Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(viewPresenter);
			Mvx.RegisterSingleton<IAndroidViewIntentTranslator>(viewPresenter);
			return viewPresenter;
		}

		protected override IMvxAndroidViewsContainer CreateViewsContainer(Context applicationContext)
		{
			return new AndroidViewsContainer(applicationContext);
		}

		protected override IEnumerable<Assembly> GetViewModelAssemblies()
		{
			// View models are looked up in the base assemblies plus this one.
			var currentAssemblies = new[] { GetType().Assembly };
			var baseAssemblies = base.GetViewModelAssemblies();
			return baseAssemblies.Concat(currentAssemblies);
		}

		protected override IDictionary<string, string> ViewNamespaceAbbreviations
		{
			get
			{
				var namespaces = base.ViewNamespaceAbbreviations;
				// Lets layout XML name custom controls by a short prefix, so controls.Something
				// resolves in Events.Android.Controls.
				namespaces["controls"] = "Events.Android.Controls";
				namespaces["android.support.v7.widget"] = "Android.Support.V7.Widget";
				return namespaces;
			}
		}

		protected override IEnumerable<string> ViewNamespaces
		{
			get
			{
				// These namespaces are searched for unqualified view names in layouts; the added
				// support-library widget namespaces let their views be written without a prefix.
				var namespaces = base.ViewNamespaces.ToList();
				namespaces.Add("Android.Support.V4.Widget");
				namespaces.Add("Android.Support.V7.Widget");
				return namespaces;
			}
		}

		protected override IEnumerable<Assembly> AndroidViewAssemblies
		{
			get
			{
				// These assemblies are searched for view types; adding the support and design
				// libraries lets layouts use DrawerLayout, CardView, Toolbar and
				// CoordinatorLayout.
				var viewAssemblies = base.AndroidViewAssemblies.ToList();
				viewAssemblies.Add(typeof(global::Android.Support.V4.Widget.DrawerLayout).Assembly);
				viewAssemblies.Add(typeof(global::Android.Support.V7.Widget.CardView).Assembly);
				viewAssemblies.Add(typeof(global::Android.Support.V7.Widget.Toolbar).Assembly);
				viewAssemblies.Add(typeof(global::Android.Support.Design.Widget.CoordinatorLayout).Assembly);
				return viewAssemblies;
			}
		}

		protected override MvxAndroidBindingBuilder CreateBindingBuilder()
		{
			// Depends on IAndroidTypefaceManager already being registered, which
			// InitializeLastChance does before its base call.
			return new StyledBindingBuilder(Mvx.Resolve<IAndroidTypefaceManager>());
		}

		/// <summary>
		/// Deserializes AppSettings.xml as prebuild data and ApplicationSettings.xml as bundled
		/// data, then combines them into IAppSettings; the prebuild data also feeds the social
		/// settings. A missing asset or malformed XML throws and stops setup.
		/// </summary>
		private void LoadAndRegisterAppSettings()
		{
			PrebuildSettingsData prebuildSettingsData;
			// Disposing the BufferedStream at the end of the using block also closes the
			// underlying asset stream.
			using (var stream = new BufferedStream(ApplicationContext.Assets.Open("AppSettings.xml")))
			{
				prebuildSettingsData = (PrebuildSettingsData)new XmlSerializer(typeof(PrebuildSettingsData)).Deserialize(stream);
			}

			BundledSettingsData appSettingsData;
			using (var stream = new BufferedStream(ApplicationContext.Assets.Open("ApplicationSettings.xml")))
			{
				appSettingsData = (BundledSettingsData)new XmlSerializer(typeof(BundledSettingsData)).Deserialize(stream);
			}

			var settings = new AppSettings.AppSettings(prebuildSettingsData, appSettingsData);
			Mvx.RegisterSingleton<IAppSettings>(settings);
			Mvx.RegisterSingleton<ISocialSettings>(new AndroidSocialSettingsManager(prebuildSettingsData));
		}

		protected override MvxAndroidLifetimeMonitor CreateLifetimeMonitor()
		{
			// The monitor is registered as ILifetimeMonitor and also returned to the base setup,
			// so both use one instance.
			var lifetimeMonitor = new MvxExtendedAndroidLifetimeMonitor();
			Mvx.RegisterSingleton<ILifetimeMonitor>(lifetimeMonitor);
			return lifetimeMonitor;
		}
	}
}
