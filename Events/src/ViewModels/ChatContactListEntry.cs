/*
 * Holds the bindable state of one row in a chat contact list: the contact's identifier, name,
 * thumbnail, last message and its time, and the acceptance and blocking flags. Every setter
 * returns early when the value is unchanged. Otherwise it raises change notifications, including
 * for derived properties, so bound views refresh LastMessageFormattedTime and Disabled whenever
 * their inputs change.
 */
using System;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    public sealed class ChatContactListEntry : MvxNotifyPropertyChanged
    {
        private DateTime? _lastMessageTimestamp;
        private string _username;
        private string _lastMessage;
        private bool _isAccepted;
        private bool _isAcceptedBy;
        private bool _isBlockedBy;
        private string _thumbnailUrl;
        private bool _disabled;

        public ChatContactListEntry(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; private set; }

        public DateTime? LastMessageTimestamp
        {
            get { return _lastMessageTimestamp; }
            set
            {
                if (_lastMessageTimestamp == value)
                    return;
                // SpecifyKind relabels the value as UTC without converting it, so callers must
                // pass a time that is already in UTC. The equality check above ignores Kind, so
                // the same ticks with a different kind count as unchanged.
                _lastMessageTimestamp = value != null ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value;
                this.RaisePropertyChanged(() => LastMessageTimestamp);
                this.RaisePropertyChanged(() => LastMessageFormattedTime);
            }
        }

        public string LastMessageFormattedTime
        {
            get
            {
                // The today test compares against midnight UTC, not local midnight. A timestamp
                // after today's UTC midnight shows local hours and minutes, such as 9:05; anything
                // earlier shows the day and a two-digit month.
                return LastMessageTimestamp != null
                    ? LastMessageTimestamp.Value.ToLocalTime().ToString(LastMessageTimestamp > DateTime.UtcNow.Date ? "H:mm" : "d.MM")
                    : string.Empty;
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                if (_username == value)
                    return;

                _username = value;
                this.RaisePropertyChanged(() => Username);
            }
        }

        public string LastMessage
        {
            get
            {
                return _lastMessage;
            }
            set
            {
                if (_lastMessage == value)
                    return;

                _lastMessage = value;
                this.RaisePropertyChanged(() => LastMessage);
            }
        }
        
        public bool IsAccepted
        {
            get
            {
                return _isAccepted;
            }
            set
            {
                if (_isAccepted == value)
                    return;

                _isAccepted = value;
                this.RaisePropertyChanged(() => IsAccepted);
            }
        }

        public bool IsAcceptedBy
        {
            get
            {
                return _isAcceptedBy;
            }
            set
            {
                if (_isAcceptedBy == value)
                    return;

                _isAcceptedBy = value;
                this.RaisePropertyChanged(() => IsAcceptedBy);
                // Disabled depends on this flag, so its change is raised too. IsAccepted is not an
                // input to Disabled and raises only itself.
                this.RaisePropertyChanged(() => Disabled);
            }
        }
        
        public bool IsBlockedBy
        {
            get
            {
                return _isBlockedBy;
            }
            set
            {
                if (_isBlockedBy == value)
                    return;

                _isBlockedBy = value;
                this.RaisePropertyChanged(() => IsBlockedBy);
                this.RaisePropertyChanged(() => Disabled);
            }
        }

        public string ThumbnailUrl
        {
            get
            {
                return _thumbnailUrl;
            }
            set
            {
                if (_thumbnailUrl == value)
                    return;

                _thumbnailUrl = value;
                this.RaisePropertyChanged(() => ThumbnailUrl);
            }
        }

        public bool Disabled
        {
            get
            {
                // A contact stays disabled until they have accepted, and is disabled whenever they
                // block. Accepted-by true with blocked-by false gives false; accepted-by false
                // gives true whatever the block flag is.
                return !_isAcceptedBy || _isBlockedBy;
            }
        }
    }
}
