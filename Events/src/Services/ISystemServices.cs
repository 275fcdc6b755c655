/*
 * Hands actions to the system: calls, messages, mail, URLs and adding a contact; the paired Can
 * methods report whether an action is possible for a given number or address.
 */
using Events.ViewModels;

namespace Events.Services
{
    public interface ISystemServices
    {
        void Call(string number);

        bool CanCall(string number);

        void SendMessage(string number);

        bool CanSendMessage(string number);

        void OpenMailApp(string address);

        bool CanOpenMailApp(string address);

        void OpenUrl(string url);

        void AddContact(IContactEntity contactEntity);
    }
}
