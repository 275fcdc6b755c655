/*
 * A separate view-model type for WhatsOnNotificationListView; it passes its four dependencies
 * straight to WhatsOnListViewModel and adds no behavior of its own.
 */
using Events.ViewModels;

namespace Events.Android.ViewModels
{
    using Events.DAL;
    using Events.Services.MobileServiceSync;

    using MvvmCross.Plugins.Messenger;

    internal class WhatsOnNotificationListViewModel : WhatsOnListViewModel
    {
        public WhatsOnNotificationListViewModel(ISessionsAccessor sessionRep, IQuestionsSyncService questionsSyncService, IConferenceManager conferenceManager, IMvxMessenger messenger)
            : base(sessionRep, questionsSyncService, conferenceManager, messenger)
        { }
    }
}
