/*
 * Bindable item for one chat list row. Its type, id and sender and recipient identifiers are fixed
 * at construction. Its pending, failed, text and timestamp state raise property changes only when
 * a value actually changes. Retrying goes through RetryCommand, which forwards the entry to a
 * command that the owner supplies through SetOnRetryRequestedCommand. RetryCommand can execute
 * only while the entry is failed and that command is set.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    public class ChatMessageListEntry : MvxNotifyPropertyChanged
    {
        bool _isPending;
        bool _isFailed;
        string _text;
        DateTime _timestamp;

        ICommand _retryCommand;
        ICommand _onRetryRequestedCommand;

        /// <summary>
        /// A new GUID string becomes the id of an entry created without one.
        /// </summary>
        public ChatMessageListEntry(ChatMessageType type,
                                    string fromIdentifier, string toIdentifier) : this(Guid.NewGuid().ToString(), type, fromIdentifier, toIdentifier)
        {
        }

        public ChatMessageListEntry(string id, ChatMessageType type,
                                    string fromIdentifier, string toIdentifier)
        {
            Type = type;
            Id = id;
            FromIdentifier = fromIdentifier;
            ToIdentifier = toIdentifier;
        }

        /// <summary>
        /// This constructor leaves Id and both identifiers null, as for the service notices built
        /// with only a type.
        /// </summary>
        public ChatMessageListEntry(ChatMessageType type)
        {
            Type = type;
        }

        public bool IsPending
        {
            get { return _isPending; }
            set
            {
                if (_isPending == value)
                    return;

                _isPending = value;
                RaisePropertyChanged(() => IsPending);
            }
        }

        public bool IsFailed
        {
            get { return _isFailed; }
            set
            {
                if (_isFailed == value)
                    return;

                _isFailed = value;
                RaisePropertyChanged(() => IsFailed);
                // RetryCommand is raised because its can-execute condition depends on IsFailed, so
                // bindings re-read it.
                RaisePropertyChanged(() => RetryCommand);
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value)
                    return;

                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
            set
            {
                if (_timestamp == value)
                    return;

                _timestamp = value;
                RaisePropertyChanged(() => Timestamp);
                // TimestampString is derived from Timestamp, so it is announced alongside it.
                RaisePropertyChanged(() => TimestampString);
            }
        }

        public ICommand RetryCommand
        {
            get
            {
                // Created once on first access. Executing it passes this entry as the parameter to
                // the owner's retry command.
                return _retryCommand ?? (_retryCommand = new MvxCommand(
                    () => { _onRetryRequestedCommand?.Execute(this); },
                    () => IsFailed && _onRetryRequestedCommand != null
                ));
            }
        }

        /// <summary>
        /// ToLocalTime treats an unspecified kind as UTC, and "H" has no leading zero. For example,
        /// 07:05 UTC at a local offset of +2 gives "9:05".
        /// </summary>
        public string TimestampString => Timestamp.ToLocalTime().ToString("H:mm");

        public ChatMessageType Type { get; private set; }

        public string Id { get; private set; }

        public string FromIdentifier { get; private set; }

        public string ToIdentifier { get; private set; }

        public void SetOnRetryRequestedCommand(ICommand command)
        {
            // Setting the same command again raises nothing. A new or cleared command raises
            // RetryCommand, because its can-execute result may change.
            if (_onRetryRequestedCommand == command)
                return;

            _onRetryRequestedCommand = command;
            RaisePropertyChanged(() => RetryCommand);
        }
    }
}
