/*
 * Describes a dialog alert: a title, a message, optional positive, negative and cancel button
 * labels, and identifiers, a category and a parameter bundle that go with the request. Instances
 * can only be made through the nested Builder, whose chained setters collect values that Build
 * copies into a new alert. The properties have private setters, so a built alert cannot be changed
 * afterwards. ToString gives a short text form for logs.
 */
using System.Diagnostics;
using System.Text;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;

namespace Events.Services.Alert
{
    [DebuggerDisplay("[Alert: Title={Title}, Message={Message}]")]
    public class DialogAlert : IAlert
    {
        /// <summary>
        /// PositiveButton is an alias for Positive, so both have the value 1.
        /// </summary>
        public enum ResultCode
        {
            Negative = -1,
            Cancel = 0,
            Positive = 1,
            PositiveButton = Positive,
        }

        /// <summary>
        /// The message is given to the constructor and the title is optional; every other value is
        /// set by a chained call that returns the same builder.
        /// </summary>
        public sealed class Builder
        {
            private readonly string _title;
            private readonly string _message;
            private string _requestId;
            private string _uniquenessId;
            private string _category;
            private string _positiveButton;
            private string _negativeButton;
            private string _cancelButton;
            private IMvxBundle _bundle;

            public Builder(string message)
                : this(null, message)
            {
            }

            public Builder(string title, string message)
            {
                _title = title;
                _message = message;
            }

            /// <summary>
            /// A later call to either WithRequestBundle overload replaces the bundle set by an
            /// earlier one.
            /// </summary>
            public Builder WithRequestBundle(IMvxBundle bundle)
            {
                _bundle = bundle;
                return this;
            }

            public Builder WithRequestBundle(object parameters)
            {
                // Turns the public properties of the given object into a simple dictionary and
                // wraps it in an MvxBundle.
                MvxBundle bundle = new MvxBundle(parameters.ToSimplePropertyDictionary());
                return WithRequestBundle(bundle);
            }

            public Builder WithRequestIdentifier(string id)
            {
                _requestId = id;
                return this;
            }

            public Builder WithUniquenessIdentifier(string id)
            {
                _uniquenessId = id;
                return this;
            }

            public Builder WithCategory(string category)
            {
                _category = category;
                return this;
            }

            public Builder WithPositive(string name)
            {
                _positiveButton = name;
                return this;
            }

            public Builder WithNegative(string name)
            {
                _negativeButton = name;
                return this;
            }

            /// <summary>
            /// Uses the shared localized cancel label.
            /// </summary>
            public Builder WithCancel()
            {
                return WithCancel(Strings.Alert_cancel);
            }

            public Builder WithCancel(string name)
            {
                _cancelButton = name;
                return this;
            }

            /// <summary>
            /// Build can be called more than once; each call gives a new alert with the builder's
            /// current values and the same bundle instance.
            /// </summary>
            public DialogAlert Build()
            {
                return new DialogAlert
                {
                    Title = _title,
                    Message = _message,
                    Category = _category,
                    Bundle = _bundle,
                    RequestId = _requestId,
                    UniquenessId = _uniquenessId,
                    NegativeButton = _negativeButton,
                    CancelButton = _cancelButton,
                    PositiveButton = _positiveButton,
                };
            }
        }
        
        /// <summary>
        /// Private, so the Builder is the only way to create an alert.
        /// </summary>
        private DialogAlert()
        {
        }

        public string RequestId { get; private set; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string UniquenessId { get; private set; }
        public string Category { get; private set; }
        public string NegativeButton { get; private set; }
        public string PositiveButton { get; private set; }
        public string CancelButton { get; private set; }
        public IMvxBundle Bundle { get; private set; }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Alert: Title=")
                .Append(Title)
                .Append(", Message=")
                .Append(Message);

            // The uniqueness identifier is written under the label OptionalId, and it and the
            // category are written only when they are not null.
            if (UniquenessId != null)
            {
                builder.Append(", OptionalId=")
                    .Append(UniquenessId);
            }

            if (Category != null)
            {
                builder.Append(", Category=")
                    .Append(Category);
            }

            return builder.ToString();
        }
    }
}
