/*
 * Holds the user affected by a contact list change and a flag marking removal.
 */
using System;

namespace Events.Services.Chat.Client
{
    public class ContactListChangedEventArgs : EventArgs
    {
        public ContactListChangedEventArgs()
        {
        }

        public IUser User { get; set; }

        public bool IsRemoved { get; set; }
    }
}
