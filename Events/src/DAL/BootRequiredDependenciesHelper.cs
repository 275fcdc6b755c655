/*
 * Registers data-layer services with the MvvmCross container: a notification center, a lazily
 * built repository factory and an identity map as singletons, and the session and notification
 * accessors as types built anew on each resolve.
 */
using MvvmCross.Platform;
using Events.Utils;
using Events.DAL.Accessors;
using Events.DAL.Repository;

namespace Events.DAL
{
	public static class BootRequiredDependenciesHelper
	{
		public static void RegisterRequiredTypes()
		{
			Mvx.RegisterSingleton(new NotificationCenter());
			Mvx.LazyConstructAndRegisterSingleton<IRepositoryFactory, SQLiteRepositoryFactory>();
			Mvx.RegisterSingleton<IIdentityMap>(new IdentityMap());
			Mvx.RegisterType<ISessionsAccessor, SessionAccessor>();
			Mvx.RegisterType<INotificationAccessor, NotificationAccessor>();
		}
	}
}
