/*
 * Binds the shared multi-event startup logic to MultiEventListViewModel. The constructor only
 * passes the component manager, conference manager, app settings and global preferences on to the
 * base class.
 */
namespace Events.AppStartDelegates
{
    using Components;
    using AppSettings;
    using PlatformBridge;
    using ViewModels;

    internal sealed class MultiEventAppStart : BaseMultiEventAppStart<MultiEventListViewModel>
    {
        public MultiEventAppStart(IComponentManager componentManager,
                                  IConferenceManager conferenceManager,
                                  IAppSettings appSettings,
                                  IGlobalPreferences globals)
            : base(componentManager, conferenceManager, appSettings, globals)
        {
        }
    }
}
