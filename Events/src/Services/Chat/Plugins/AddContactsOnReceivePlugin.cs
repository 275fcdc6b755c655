/*
 * On each received message, checks whether the sender is already in the client's contact list and,
 * if not, adds them. When a matching attendee is found, the contact is named with that attendee's
 * full name. The lookup tries local attendee data first, and only then a remote search limited to
 * the current user's language in the current conference. If nothing matches, the contact is added
 * without a name.
 */
using System;
using System.Linq;
using Events.DAL;
using Events.Services.Chat.Client;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.Services.Chat.Plugins
{
    public class AddContactsOnReceivePlugin : ChatPlugin
    {
        private readonly IAttendeesAccessor _attendeesAccessor;

        public AddContactsOnReceivePlugin(IAttendeesAccessor attendeesAccessor)
        {
            _attendeesAccessor = attendeesAccessor;
        }

        /// <summary>
        /// Because the method is async void, the caller cannot await it or see its failures. Every
        /// exception is caught and logged below, and in that case no contact is added.
        /// </summary>
        public override async void OnMessageReceived(IChatClient chatClient, IMessage message)
        {
            base.OnMessageReceived(chatClient, message);
            try
            {
                var contacts = await chatClient.GetContacts().ConfigureAwait(false);
                var contact = contacts.FirstOrDefault(c => c.Identifier == message.From);

                if (contact == null)
                {
                    var attendee = await _attendeesAccessor.FindAttendeeAsync(a => (a.ChatIdentifier == message.From)).ConfigureAwait(false);

                    if (attendee == null)
                    {
                        var conferenceId = Mvx.Resolve<IConferenceManager>().CurrentConference.Id;
                        var language = Mvx.Resolve<Login.ILoginService>().UserInfo(conferenceId).Language;
                        attendee = await _attendeesAccessor.FindRemoteAttendeeAsync(
                            a => a.ChatIdentifier == message.From && a.Locale == language
                        ).ConfigureAwait(false);
                    }

                    if (attendee != null)
                        await chatClient.AddContact(message.From, attendee.FullName).ConfigureAwait(false);
                    else
                        await chatClient.AddContact(message.From).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                MvxTrace.TaggedError("AddContactsOnReceivePlugin", "Cannot add contact. Error: {0}", e.Message);
            }
        }
    }
}
