/*
 * Extends the chat dialog view model with a message view that may end in one extra service notice.
 * The notice is a warning when BlockedBy is true, or a not-accepted notice when AcceptedBy is
 * false and messages exist. The nested collection wraps the base Messages collection by reference.
 * It forwards that collection's change events and raises its own Add and Remove events for the
 * trailing notice. Setting BlockedBy or AcceptedBy recomputes the notice on the main thread, so
 * the collection events it raises reach bound views from that thread.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Events.DataBindings;
using Events.Domain.Entities;
using Events.Logging;
using Events.Services.Chat;
using Events.Services.Login;
using MvvmCross.Core.ViewModels;
using Events.Services.Localization;
using Events.Services.Alert;
using Events.Analytics;
using Events.DAL;

namespace Events.ViewModels
{
    public class ChatDialogWithServiceMessagesViewModel : ChatDialogViewModel, ILoginRequired
    {
        /// <summary>
        /// Both notice entries are static, so every dialog shares the same two instances. The
        /// nested collection's equality, Contains and IndexOf checks compare these by reference.
        /// </summary>
        private static ChatMessageListEntry _notAcceptedMessage = new ChatMessageListEntry (ChatMessageType.ServiceNotification)
        {
            Text = Strings.Chat_serviceNotAccepted
        };

        private static ChatMessageListEntry _blockedMessage = new ChatMessageListEntry (ChatMessageType.ServiceWarning)
        {
            Text = Strings.Chat_serviceBlocked
        };

        private ChatMessagesWithServiceNotificationsCollection _messagesWithServiceMessages;

        public ChatDialogWithServiceMessagesViewModel (IChatService chatService, ILoginService loginService, ILogger logger, IAttendeesAccessor attendeesAccessor, ICultureInfoProvider cultureProvider, IChatNotifyingService chatNotifyingService, IChatMessageEntriesTempStore entriesTempStore, IAnalyticsService analyticsService, IAlertServiceResponseSource alertResponseSource) : base (chatService, loginService, logger, attendeesAccessor, cultureProvider, chatNotifyingService, entriesTempStore, analyticsService, alertResponseSource)
        {
            // The wrapper keeps a reference to Messages, so later additions and removals in
            // Messages show through without copying.
            _messagesWithServiceMessages = new ChatMessagesWithServiceNotificationsCollection (Messages);
        }

        public IObservableCollection<ChatMessageListEntry> MessagesWithServiceNotification
        {
            get { return _messagesWithServiceMessages; }
        }

        /// <summary>
        /// Blocked takes priority over not accepted, and the not-accepted notice needs at least one
        /// message. This runs only from the BlockedBy and AcceptedBy setters, so Messages.Count is
        /// checked only at those moments.
        /// </summary>
        private void UpdateSystemMessage ()
        {
            if (BlockedBy)
            {
                _messagesWithServiceMessages.ServiceMessage = _blockedMessage;
            }
            else if (!AcceptedBy && Messages.Count > 0)
            {
                _messagesWithServiceMessages.ServiceMessage = _notAcceptedMessage;
            }
            else
            {
                _messagesWithServiceMessages.ServiceMessage = null;
            }
        }

        public override bool BlockedBy
        {
            get
            {
                return base.BlockedBy;
            }
            set
            {
                // The base value is stored first, so UpdateSystemMessage reads the new value.
                base.BlockedBy = value;
                InvokeOnMainThread (UpdateSystemMessage);
            }
        }

        public override bool AcceptedBy
        {
            get
            {
                return base.AcceptedBy;
            }
            set
            {
                base.AcceptedBy = value;
                InvokeOnMainThread (UpdateSystemMessage);
            }
        }

        /// <summary>
        /// Read-only list view made of all origin items followed by the optional ServiceMessage at
        /// index origin.Count. For example, with 3 messages and a notice, Count is 4, indexes 0 to
        /// 2 come from origin and index 3 is the notice.
        /// </summary>
        private class ChatMessagesWithServiceNotificationsCollection : IObservableCollection<ChatMessageListEntry>
        {
            private readonly ObservableCollection<ChatMessageListEntry> _origin;

            private ChatMessageListEntry _serviceMessage;

            /// <summary>
            /// Subscribers are remembered so that notice changes can be raised to the same handlers
            /// that receive origin's events.
            /// </summary>
            private readonly List<NotifyCollectionChangedEventHandler> _collectionChangedHandlers = new List<NotifyCollectionChangedEventHandler>();

            public ChatMessagesWithServiceNotificationsCollection (ObservableCollection<ChatMessageListEntry> origin)
            {
                _origin = origin;
            }

            public object SyncContext { get; } = new object ();

            public ObservableCollection<ChatMessageListEntry> Origin => _origin;

            public ChatMessageListEntry ServiceMessage
            {
                get
                {
                    return _serviceMessage;
                }
                set
                {
                    // != compares references here, so assigning the notice already shown raises
                    // nothing.
                    if (_serviceMessage != value)
                    {
                        if (_serviceMessage != null)
                        {
                            // The Remove event reports the notice's position, origin.Count. The
                            // field is cleared before handlers run, so during the event Count no
                            // longer includes the notice.
                            var eventArgs = new NotifyCollectionChangedEventArgs (NotifyCollectionChangedAction.Remove, _serviceMessage, _origin.Count);
                            _serviceMessage = null;
                            foreach (var handler in _collectionChangedHandlers)
                            {
                                handler (this, eventArgs);
                            }
                        }

                        if (value != null)
                        {
                            // The field is set before the Add event, so handlers already see the
                            // new notice at index origin.Count. Switching from the blocked notice
                            // to the not-accepted one raises Remove and then Add.
                            _serviceMessage = value;
                            var eventArgs = new NotifyCollectionChangedEventArgs (NotifyCollectionChangedAction.Add, value, _origin.Count);
                            foreach (var handler in _collectionChangedHandlers)
                            {
                                handler (this, eventArgs);
                            }
                        }
                    }
                }
            }

            public ChatMessageListEntry this[int index]
            {
                get
                {
                    // With 3 messages and no notice, Count is 3 and index 3 throws; with a notice,
                    // index 3 returns it.
                    if (index < 0 || index >= Count)
                        throw new System.IndexOutOfRangeException ($"Index={index} bounds=[0; {Count})");

                    if (index < _origin.Count)
                    {
                        return _origin[index];
                    }

                    return ServiceMessage;
                }
                set
                {
                    // All mutators throw. Content changes only through the origin collection or
                    // through ServiceMessage.
                    throw new System.NotSupportedException ("readonly");
                }
            }

            /// <summary>
            /// The notice adds exactly one to the count when present.
            /// </summary>
            public int Count => _origin.Count + (ServiceMessage != null ? 1 : 0);

            public bool IsReadOnly => true;

            public event NotifyCollectionChangedEventHandler CollectionChanged
            {
                add
                {
                    // A subscriber is attached to origin as well. Message changes arrive with
                    // origin as the sender, while notice changes arrive with this wrapper as the
                    // sender.
                    _origin.CollectionChanged += value;
                    _collectionChangedHandlers.Add (value);
                }
                remove
                {
                    _collectionChangedHandlers.Remove (value);
                    _origin.CollectionChanged -= value;
                }
            }

            public void Add (ChatMessageListEntry item)
            {
                throw new System.NotSupportedException ("readonly");
            }

            public void AddRange (IEnumerable<ChatMessageListEntry> collection)
            {
                throw new System.NotSupportedException ("readonly");
            }

            public void Clear ()
            {
                throw new System.NotSupportedException ("readonly");
            }

            public bool Contains (ChatMessageListEntry item)
            {
                // The notice is matched by reference, while origin items use origin's own
                // Contains.
                return _origin.Contains (item) || ReferenceEquals (item, ServiceMessage);
            }

            public void CopyTo (ChatMessageListEntry[] array, int arrayIndex)
            {
                // Copies in enumeration order, so a present notice lands last.
                foreach (var item in this)
                {
                    array[arrayIndex++] = item;
                }
            }

            public IEnumerator<ChatMessageListEntry> GetEnumerator ()
            {
                // Enumerates origin first and then the notice, matching the indexer's order.
                return (ServiceMessage != null) ? _origin.Concat (new[] { ServiceMessage }).GetEnumerator () : _origin.GetEnumerator ();
            }

            public int IndexOf (ChatMessageListEntry item)
            {
                // For the notice, Count - 1 equals origin.Count, the same index the indexer uses.
                // Any other item is looked up in origin, giving -1 when absent.
                return ReferenceEquals (ServiceMessage, item) ? Count - 1 : _origin.IndexOf (item);
            }

            public void Insert (int index, ChatMessageListEntry item)
            {
                throw new System.NotSupportedException ("readonly");
            }

            public bool Remove (ChatMessageListEntry item)
            {
                throw new System.NotSupportedException ("readonly");
            }

            public void RemoveAt (int index)
            {
                throw new System.NotSupportedException ("readonly");
            }

            public void RemoveRange (IEnumerable<ChatMessageListEntry> collection)
            {
                throw new System.NotSupportedException ("readonly");
            }

            public void Sort (IComparer<ChatMessageListEntry> comparer)
            {
                throw new System.NotSupportedException ("readonly");
            }

            public void Sort (System.Func<ChatMessageListEntry, System.IComparable> keySelector)
            {
                throw new System.NotSupportedException ("readonly");
            }

            IEnumerator IEnumerable.GetEnumerator ()
            {
                return GetEnumerator ();
            }
        }
    }
}
