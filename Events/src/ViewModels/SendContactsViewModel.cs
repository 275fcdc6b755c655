/*
 * Sends the contacts picked on the previous screen, with the comment, to a typed e-mail address
 * through a POST to the networking server. Init reads them back from the JSON navigation
 * arguments. The send command runs only when the address matches the pattern, no send is running
 * and none has succeeded. IsSending and Sent share RaiseStateChanged, which refreshes the button
 * text and the command on the main thread. A failed send shows the network alert and leaves Sent
 * false, so the user can try again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Events.Logging;
using Events.Net;
using Events.Services.Alert;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;
using Newtonsoft.Json;

namespace Events.ViewModels
{
    /// <summary>
    /// Last step of sharing contacts: the user types an e-mail address and the contacts chosen on
    /// the previous screen, with the comment, are sent to it through the networking server, which
    /// mails them on behalf of the logged-in attendee.
    /// </summary>
    public sealed class SendContactsViewModel : BaseViewModel
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        private readonly IConferenceManager _conferenceManager;
        private readonly ILogger _logger;
        private readonly MvxCommand _sendContactsCommand;
        private readonly MvxCommand _finishCommand;

        /// <summary>
        /// These stay empty until Init fills them from the navigation arguments.
        /// </summary>
        private IList<Contact> _contacts = new List<Contact>();
        private string _comment = string.Empty;
        private string _emailAddress = string.Empty;
        private bool _isSending;
        private bool _sent;

        public SendContactsViewModel(IConferenceManager conferenceManager, ILogger logger)
        {
            _conferenceManager = conferenceManager;
            _logger = logger;
            _sendContactsCommand = new MvxCommand(Send, () => IsEmailValid && !IsSending && !Sent);
            _finishCommand = new MvxCommand(() => Close(this));

            Title = Strings.SendContacts_Title;
            ScreenName = "Send contacts";
        }

        /// <summary>
        /// One contact to send: its text and the name of its kind (Email, Phone...).
        /// </summary>
        public sealed class Contact
        {
            public Contact()
            {
            }

            public Contact(string text, string kind)
            {
                Text = text;
                Kind = kind;
            }

            /// <summary>
            /// The lower-case keys "text" and "kind" are used both in the navigation JSON and in
            /// the request body.
            /// </summary>
            [JsonProperty("text")]
            public string Text { get; set; }

            [JsonProperty("kind")]
            public string Kind { get; set; }
        }

        /// <summary>
        /// Navigation parameters. The contacts travel as JSON text, since parameters are strings.
        /// </summary>
        public sealed class Arguments
        {
            public Arguments()
            {
            }

            public Arguments(IList<Contact> contacts, string comment)
            {
                // The list is turned into JSON text here and parsed back in Init.
                Contacts = JsonConvert.SerializeObject(contacts);
                Comment = comment;
            }

            public string Contacts { get; set; }

            public string Comment { get; set; }
        }

        public void Init(Arguments arguments)
        {
            // A missing Contacts string is read as "[]". JSON "null" gives a null list, which is
            // replaced by an empty one. Malformed text throws out of Init.
            _contacts = JsonConvert.DeserializeObject<List<Contact>>(arguments.Contacts ?? "[]") ?? new List<Contact>();
            _comment = arguments.Comment ?? string.Empty;
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                // Null is stored as empty text so that IsEmailValid and HintText can call Trim and
                // Length on it.
                var address = value ?? string.Empty;
                if (_emailAddress == address)
                {
                    return;
                }
                _emailAddress = address;
                RaisePropertyChanged(() => EmailAddress);
                RaisePropertyChanged(() => IsEmailValid);
                RaisePropertyChanged(() => HintText);
                _sendContactsCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsEmailValid
        {
            get { return EmailPattern.IsMatch(EmailAddress.Trim()); }
        }

        /// <summary>
        /// The hint, or the error hint once a typed address is not valid.
        /// </summary>
        public string HintText
        {
            // An empty field shows the normal hint, so the error hint appears only once something
            // has been typed.
            get { return EmailAddress.Length == 0 || IsEmailValid ? Strings.SendContacts_Hint : Strings.SendContacts_HintError; }
        }

        public string SendButtonText
        {
            get
            {
                // Sent takes precedence over IsSending when choosing the button text.
                if (Sent)
                    return Strings.SendContacts_SentButton;
                return IsSending ? Strings.SendContacts_SendingButton : Strings.SendContacts_SendButton;
            }
        }

        public bool IsSending
        {
            get { return _isSending; }
            private set
            {
                // There is no equality check here, so every assignment raises the events.
                _isSending = value;
                RaiseStateChanged(() => IsSending);
            }
        }

        /// <summary>
        /// True once the contacts have been sent; the screen cannot send again.
        /// </summary>
        public bool Sent
        {
            get { return _sent; }
            private set
            {
                _sent = value;
                RaiseStateChanged(() => Sent);
            }
        }

        public MvxCommand SendContactsCommand
        {
            get { return _sendContactsCommand; }
        }

        /// <summary>
        /// Closes the screen.
        /// </summary>
        public ICommand FinishCommand
        {
            get { return _finishCommand; }
        }

        /// <summary>
        /// Send sets IsSending and Sent after an await that does not return to the main thread, so
        /// the events are marshalled back to it here.
        /// </summary>
        private void RaiseStateChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            InvokeOnMainThread(() =>
            {
                RaisePropertyChanged(property);
                RaisePropertyChanged(() => SendButtonText);
                _sendContactsCommand.RaiseCanExecuteChanged();
            });
        }

        private async void Send()
        {
            IsSending = true;
            try
            {
                var conference = _conferenceManager.CurrentConference;
                // With no user, the PIN is empty and the header becomes "PIN /" plus the id. For
                // example, PIN "12-34-5678" sends "5678".
                var pinCode = conference.User?.Pincode ?? string.Empty;
                var body = JsonConvert.SerializeObject(new
                {
                    email = EmailAddress.Trim(),
                    comment = _comment,
                    contacts = _contacts,
                });
                // Same credentials as the meetings API: the part of the PIN after its last hyphen
                // and the conference id.
                var request = new MvxStringRestRequestBuilder(new Uri(conference.Context.ServerSettings.BaseUri, "networking/api/contacts/send?eventId=" + conference.Context.ConferenceId))
                    .Body(body)
                    .Header("Authorization", $"PIN {pinCode.Split('-').Last()}/{conference.Id}")
                    .Header("Cookie", $"eventId={conference.Context.ConferenceId};")
                    .Request;

                // Because of ConfigureAwait(false), the lines after this may run off the main
                // thread.
                await Mvx.Resolve<IMvxRestClient>().MakeRequestAsync(request).ConfigureAwait(false);
                // Sent becomes true only when the request completes without throwing.
                Sent = true;
            }
            catch (Exception ex)
            {
                _logger.Warning("Failed to send contacts: {0}", ex.Message);
                // Every failure, whatever its cause, shows the network-unreachable alert.
                AlertService.Instance.Schedule(new DialogAlert.Builder(Strings.Error, Strings.Network_unreachable_message)
                    .WithPositive(Strings.Common_OK)
                    .Build());
            }
            finally
            {
                IsSending = false;
            }
        }
    }
}
