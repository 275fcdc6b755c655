using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Xml.Serialization;
using BackendStandIn;
using Events.AppSettings;
using Events.AppSettings.Configuration;
using Events.Conference;
using Events.DAL.Accessors.Interface;
using Events.Data.DTO;
using Events.Net.Reachability;
using Events.PlatformBridge;
using Events.Services;
using Events.Services.Localization;
using Events.Services.MobileServiceSync;
using Events.Utils;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// The app as its Setup joins it: the backend stand-in on a free local port as the process's proxy, the services
	/// the platform registers (the core's own classes, else the doubles below), then App.Initialize. One per run.
	/// </summary>
	public sealed class TestApp : IDisposable
	{
		public static readonly string DataDir = Path.Combine (AppContext.BaseDirectory, "data");
		public readonly string Root = Path.Combine (Path.GetTempPath (), "events-tests-" + Guid.NewGuid ().ToString ("N"));
		public readonly BackendServer Server;
		public readonly TestReachability Reachability = new TestReachability ();

		public TestApp ()
		{
			Server = StartServer (0);
			UseProxy (Server.Port);

			new Events.MvxIocContainer ();
			MvvmCross.Plugins.Json.PluginLoader.Instance.Configure (new MvvmCross.Plugins.Json.MvxJsonConfiguration { RegisterAsTextSerializer = true });
			MvvmCross.Plugins.Json.PluginLoader.Instance.EnsureLoaded ();
			MvvmCross.Plugins.Messenger.PluginLoader.Instance.EnsureLoaded ();
			MvvmCross.Plugins.Network.PluginLoader.Instance.EnsureLoaded ();
			MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded ();
			var fileStore = new TestFileStore (Root);
			Mvx.RegisterSingleton<IMvxFileStore> (fileStore);
			Mvx.RegisterSingleton<Plugins.FileStore.IFileStore> (fileStore);
			Mvx.RegisterSingleton<MvvmCross.Platform.Platform.IMvxResourceLoader> (new TestResourceLoader ());

			var platform = new TestPlatform (Root);
			Mvx.RegisterSingleton<Services.Logger> (platform);
			foreach (var type in typeof (TestPlatform).GetInterfaces ())
				Mvx.RegisterSingleton (type, platform);
			Mvx.RegisterSingleton<IAppSettings> (Settings ());
			Mvx.RegisterType<IPreferences> (() => new TestPreferences ());
			Mvx.RegisterSingleton<IGlobalPreferences> (new TestPreferences ());
			Mvx.RegisterSingleton<INetworkReachability> (Reachability);
			Mvx.RegisterSingleton<IMobileServiceSyncDatabase> (new TestSyncDatabase (Path.Combine (Root, "sync.db")));
			Mvx.RegisterSingleton (Null<Plugins.PushNotifications.IPushService>.Create ());
			Mvx.RegisterSingleton (Null<Services.iBeacons.IBeaconsTrackerService>.Create ());
			Mvx.RegisterSingleton (Null<Analytics.IAnalyticsService>.Create ());
			Mvx.RegisterSingleton (Null<ISessionRatingAccessor>.Create ());
			Mvx.RegisterSingleton (Null<Services.Update.IMvxCacheLoader>.Create ());
			Mvx.RegisterSingleton (Null<ITelmeria>.Create ());
			Mvx.RegisterSingleton<Services.Notifications.AbstractNotificationService> (new TestNotificationService ());
			Mvx.RegisterSingleton<Services.Schedule.PPMProvider> (Services.iOS.DimensionCalculator.Instance);
			Mvx.RegisterSingleton<ICultureInfoProvider> (() => Mvx.IocConstruct<TestCultureInfoProvider> ());

			new Events.App (typeof (TestApp).Assembly).Initialize ();
			// What Setup.InitializeLastChance starts of the core after that.
			Mvx.Resolve<Services.Notifications.NotificationController> ().EnsureInitialized ();
			Mvx.Resolve<IConferenceInitializer> ().InitializeOnStartup ();
			Mvx.Resolve<Services.Chat.IChatService> ().Initialize ();
		}

		/// <summary>
		/// Opens a conference as the conference list does (downloading it the first time), makes it the current one and
		/// waits for the update check that follows.
		/// </summary>
		public IConference Open (int id)
		{
			var manager = Mvx.Resolve<IConferenceManager> ();
			if (!manager.IsConferenceOpened || manager.CurrentConference.Id != id) {
				// As a user leaves one conference for another (ExitMenuItem), once its update check is done.
				WaitForUpdateCheck ();
				if (manager.IsConferenceOpened)
					manager.CloseConference ();
				var description = Mvx.Resolve<IConferencesHomePageDAO> ().FetchConferencesHomePageAsync (CancellationToken.None).Result
					.SelectMany (s => s.Events).Single (e => e.Id == id);
				var bundle = new ConferenceStartupBundle { ConferenceId = id, IsPreview = false, ServerMode = ServerMode.Test };
				OpenConferenceHelper.Create ().OpenConference (bundle, description).Wait ();
				WaitForUpdateCheck ();
			}
			return manager.CurrentConference;
		}

		/// <summary>
		/// Waits for the update check in flight (CheckForUpdatesAsync does not return its task) to end.
		/// </summary>
		public static void WaitForUpdateCheck ()
		{
			var running = typeof (UpdateService).GetField ("_updateCancellationSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			for (var i = 0; i < 600 && running.GetValue (Mvx.Resolve<IUpdateService> ()) != null; i++)
				Thread.Sleep (50);
		}

		public static BackendServer StartServer (int port)
		{
			return BackendServer.Start (DataDir, port, Path.Combine (Path.GetTempPath (), "events-tests-ca"));
		}

		/// <summary>
		/// What the device stand-in does: the process's proxy and the Java proxy properties point at the backend.
		/// </summary>
		static void UseProxy (int port)
		{
			var proxy = new System.Net.WebProxy ("127.0.0.1", port);
			HttpClient.DefaultProxy = proxy;
			WebRequest.DefaultWebProxy = proxy;
			Java.Lang.JavaSystem.SetProperty ("http.proxyHost", "127.0.0.1");
			Java.Lang.JavaSystem.SetProperty ("http.proxyPort", port.ToString ());
		}

		/// <summary>
		/// The two bundled settings files as the app reads them: test server mode, application 1.
		/// </summary>
		static IAppSettings Settings ()
		{
			const string prebuild = "<AppSettings><ServerConfig preview=\"false\" type=\"Live\">Test</ServerConfig><Logger level=\"Warning\" />"
				+ "<ContentVersion>1</ContentVersion><DefaultLocale>en</DefaultLocale><SupportedLocales><Locale>en</Locale></SupportedLocales><Features /></AppSettings>";
			const string bundled = "<ApplicationSettings><ApplicationId>1</ApplicationId><LanguageSelectionEnabled>false</LanguageSelectionEnabled></ApplicationSettings>";
			return new AppSettings.AppSettings (
				(PrebuildSettingsData) new XmlSerializer (typeof (PrebuildSettingsData)).Deserialize (new StringReader (prebuild)),
				(BundledSettingsData) new XmlSerializer (typeof (BundledSettingsData)).Deserialize (new StringReader (bundled)));
		}

		public void Dispose ()
		{
			// An update check still running when the servers go would fail in the background.
			WaitForUpdateCheck ();
			Mvx.Resolve<IUpdateService> ().StopPeriodicUpdates ();
			Server.Dispose ();
			try { Directory.Delete (Root, true); } catch (IOException) { }
		}
	}

	[CollectionDefinition ("app")]
	public sealed class AppCollection : ICollectionFixture<TestApp>
	{
	}
}
