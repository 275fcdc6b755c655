/*
 * Delivers chat notifications by handing them to the push message router, the same path a chat
 * push message takes. The service is a lazily created singleton. The base class decides when Show
 * runs, and Show only repacks the notification and recipient fields into a ChatPushMessage.
 */
using System;
using Events.Android.Services.PushNotifications;
using Events.DAL;
using Events.IOC;
using Events.Services.Chat;
using MvvmCross.Platform.Droid;

namespace Events.Android.Services.Chat
{
    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    internal sealed class ChatNotifyingService : BaseChatNotifyingService
    {
        private readonly IMvxAndroidGlobals _globals;

        public ChatNotifyingService(IMvxAndroidGlobals globals, IAttendeesAccessor attendeesAccessor) : base(attendeesAccessor)
        {
            _globals = globals;
        }

        protected override void Show(int conferenceId, NotificationDescription notification, RecepientDescription recepient)
        {
            // The router is obtained for the application context, which does not depend on any
            // activity being alive.
            PushMessageRouter.Api(_globals.ApplicationContext).Route(new ChatPushMessage(
                notification.Title,
                notification.Message,
                recepient.Username,
                recepient.ChatIdentifier,
                conferenceId,
                recepient.ShouldAccept));
        }
    }
}
