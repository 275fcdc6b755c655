/*
 * Configures the MvvmCross application by filling the Mvx IoC container in a fixed order.
 * Hand-written service registrations come first, then types marked with ImplementationAttribute
 * from this assembly and the optional platform assembly, then the user accessors. App start is set
 * up last because it resolves IAppStartFactory, which one of the earlier steps must have
 * registered. A single process-wide EVAppContext is created lazily on the first read of Context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Events.Analytics;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.Network;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using ICSharpCode.SharpZipLib;
using System;

namespace Events
{
    public sealed class App : MvxApplication
    {
        /// <summary>
        /// May be null, in which case only this assembly is scanned for attributed implementations.
        /// </summary>
        private readonly Assembly _assembly;

        public App(Assembly platformAssembly)
        {
            _assembly = platformAssembly;
        }

		/// <summary>
		/// Static and thread-safe: the first read of Context constructs the one EVAppContext, and
		/// concurrent first reads receive that same instance.
		/// </summary>
		static Lazy<EVAppContext> _contextInstance = new Lazy<EVAppContext> (() => new EVAppContext (), true);

		public static EVAppContext Context {
			get {
				return _contextInstance.Value;
			}
		}

        public override void Initialize()
        {
            RegisterServices();
            this.RegisterAttributedImplementations();
            RegisterDatabaseAccessors();
            this.InitializeAppStart();
        }

        void InitializeAppStart()
        {
            var appStart = Mvx.Resolve<AppStartDelegates.IAppStartFactory>().Create();
            // The created object is registered under IDefaultViewModelResolver by cast, which
            // throws if it doesn't implement that interface. It is also registered under its own
            // compile-time type, so both resolve to one instance.
            Mvx.RegisterSingleton<AppStartDelegates.IDefaultViewModelResolver>((AppStartDelegates.IDefaultViewModelResolver)appStart);
            Mvx.RegisterSingleton(appStart);
            RegisterAppStart(appStart);
        }

        void RegisterAttributedImplementations()
        {
            var types = CreatableTypes().ToList();
            if (_assembly != null)
                types.AddRange(CreatableTypes(_assembly));

            // Each attributed concrete type is paired with each interface it implements.
            // Attributes are read with inherit set to false, so only attributes declared on the
            // type itself count.
            var pairs = types
                .WithAttribute<IOC.ImplementationAttribute>().AsInterfaces()
                .Select(pair => new
                {
                    Pair = pair,
                    Attributes = pair.ImplementationType.GetCustomAttributes(typeof(IOC.ImplementationAttribute), false).Cast<IOC.ImplementationAttribute>().ToArray()
                }).ToList();

            var appKind = AppEnvironment.ApplicationKind;

            // A type joins a set if any of its attributes matches and supports the current
            // ApplicationKind. The sets are lazy singletons (Lazy or Conference scope), eager
            // singletons (neither Lazy, Prototype nor Conference) and per-resolve instances
            // (Prototype). For example, Lazy=false with Scope=Conference lands only in the lazy
            // set. A type with several differing attributes can match more than one set and is
            // registered once per set.
            pairs.Where(t => t.Attributes.Any(a => (a.Lazy || a.Scope == IOC.Scope.Conference) && a.Scope != IOC.Scope.Prototype && a.IsSupportsApplicationKind(appKind))).Select(t => t.Pair).RegisterAsLazySingleton();
            pairs.Where(t => t.Attributes.Any(a => !a.Lazy && a.Scope != IOC.Scope.Prototype && a.Scope != IOC.Scope.Conference && a.IsSupportsApplicationKind(appKind))).Select(t => t.Pair).RegisterAsSingleton();
            pairs.Where(t => t.Attributes.Any(a => a.Scope == IOC.Scope.Prototype && a.IsSupportsApplicationKind(appKind))).Select(t => t.Pair).RegisterAsDynamic();
        }

        void RegisterServices()
        {
            Mvx.RegisterType<DAL.Migrations.IMigrator, DAL.Migrations.Migrator>();
            Mvx.LazyConstructAndRegisterSingleton<Components.IComponentResolver>(() => new Components.ComponentResolver());
            Mvx.LazyConstructAndRegisterSingleton<Utils.NotificationCenter>(() => new Utils.NotificationCenter());
            Mvx.LazyConstructAndRegisterSingleton<Utils.ResourceHelper, Utils.ResourceHelper>();
            Mvx.LazyConstructAndRegisterSingleton<IConferenceManager, Components.ConferenceManager>();
            Mvx.LazyConstructAndRegisterSingleton<Services.Notifications.NotificationController, Services.Notifications.NotificationController>();
            Mvx.RegisterType<Services.IConferenceLoader, Services.ConferenceLoader>();
            Mvx.LazyConstructAndRegisterSingleton<Services.MobileServiceSync.IMobileServiceSyncClient, Services.MobileServiceSync.MobileServiceSyncClient>();
            // These three interfaces resolve the single IMobileServiceSyncClient and cast it, so
            // they share one client object. A cast failure surfaces on first resolve.
            Mvx.LazyConstructAndRegisterSingleton<Services.MobileServiceSync.IQuestionsSyncService>(() => (Services.MobileServiceSync.IQuestionsSyncService)Mvx.Resolve<Services.MobileServiceSync.IMobileServiceSyncClient>());
            Mvx.LazyConstructAndRegisterSingleton<Services.MobileServiceSync.IFavoriteEventsSyncService>(() => (Services.MobileServiceSync.IFavoriteEventsSyncService)Mvx.Resolve<Services.MobileServiceSync.IMobileServiceSyncClient>());
            Mvx.LazyConstructAndRegisterSingleton<Services.MobileServiceSync.IUserEventsSyncService>(() => (Services.MobileServiceSync.IUserEventsSyncService)Mvx.Resolve<Services.MobileServiceSync.IMobileServiceSyncClient>());
            Mvx.LazyConstructAndRegisterSingleton<Services.Update.IConferenceLoaderTaskExecutor, Services.Update.ConferenceLoaderTaskExecutor>();
            Mvx.LazyConstructAndRegisterSingleton<DAL.Merger.IMergerFactory, DAL.Merger.MergerFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IDeviceIdService, DeviceIdService>();

            // The concrete type is registered first so both interface registrations below resolve
            // the same AttendeesSyncService instance.
            Mvx.LazyConstructAndRegisterSingleton<Services.MobileServiceSync.AttendeesSyncService>(Mvx.IocConstruct<Services.MobileServiceSync.AttendeesSyncService>);
            Mvx.LazyConstructAndRegisterSingleton<Services.MobileServiceSync.IAttendeesSyncService>(Mvx.Resolve<Services.MobileServiceSync.AttendeesSyncService>);
            Mvx.LazyConstructAndRegisterSingleton<DAL.IAttendeesAccessor>(Mvx.Resolve<Services.MobileServiceSync.AttendeesSyncService>);

            Mvx.LazyConstructAndRegisterSingleton<Services.IBluetoothNotificationService, Services.BluetoothNotificationService>();

            // One Lazy backs both registrations, so ICultureSelectionService and ICultureStore
            // return the same object, built on first use of either.
            var cultureSelectionServiceLazy = new Lazy<Services.CultureSelectionService>(Mvx.IocConstruct<Services.CultureSelectionService>);
            Mvx.LazyConstructAndRegisterSingleton<Services.ICultureSelectionService>(() => cultureSelectionServiceLazy.Value);
            Mvx.LazyConstructAndRegisterSingleton<Services.ICultureStore>(() => cultureSelectionServiceLazy.Value);
            // Constructed immediately rather than lazily, so its constructor dependencies must
            // already be registered above.
            VFS.SetCurrent(Mvx.IocConstruct<Services.VirtualFileSystem.VirtualFileSystem>());
        }

        /// <summary>
        /// RegisterType creates a new UserInfoAccessorSQLite on each resolve, so the three
        /// interfaces never share an instance.
        /// </summary>
        static void RegisterDatabaseAccessors()
        {
            Mvx.RegisterType<DAL.Accessors.IUsersAccessor, DAL.Accessors.UserInfoAccessorSQLite>();
            Mvx.RegisterType<DAL.IUserAclAccessor, DAL.Accessors.UserInfoAccessorSQLite>();
            Mvx.RegisterType<DAL.IUserContactInfoAccessor, DAL.Accessors.UserInfoAccessorSQLite>();
        }
    }
}
