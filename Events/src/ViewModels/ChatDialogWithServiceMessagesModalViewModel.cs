/*
 * Modal variant of the chat dialog view model that adds no behavior of its own. Its constructor
 * forwards the same nine services to ChatDialogWithServiceMessagesViewModel, so all chat logic
 * lives in the base class. Being a distinct type lets code that matches on view model type tell
 * the modal dialog apart from the base one.
 */
using Events.Analytics;
using Events.DAL;
using Events.Logging;
using Events.Services.Alert;
using Events.Services.Chat;
using Events.Services.Localization;
using Events.Services.Login;
using Events.Utils.Messaging;
using MvvmCross.Plugins.Messenger;

namespace Events.ViewModels
{
    public class ChatDialogWithServiceMessagesModalViewModel : ChatDialogWithServiceMessagesViewModel
    {
        /// <summary>
        /// Every argument is forwarded in the same order, so changes to the base constructor's
        /// parameters must be mirrored here.
        /// </summary>
        public ChatDialogWithServiceMessagesModalViewModel(
            IChatService chatService, 
            ILoginService loginService, 
            ILogger logger, 
            IAttendeesAccessor attendeesAccessor, 
            ICultureInfoProvider cultureProvider, 
            IChatNotifyingService chatNotifyingService, 
            IChatMessageEntriesTempStore entriesTempStore, 
            IAnalyticsService analyticsService, 
            IAlertServiceResponseSource alertResponseSource) : 
            base(chatService, loginService, logger, attendeesAccessor, cultureProvider, chatNotifyingService, entriesTempStore, analyticsService, alertResponseSource)
        {
        }
    }
}
