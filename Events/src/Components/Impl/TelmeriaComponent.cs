using System;
using System.Linq;
using System.Xml.Serialization;
using Events.Services;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.Components.Impl
{
    /// <summary>
    /// Telmeria component.
    /// </summary>
    [Component("Help")]
    public sealed class TelmeriaComponent : GenericXmlComponent
    {
        /// <summary>
        /// Gets or sets an API key.
        /// </summary>
        [XmlAttribute("apiKey")]
        public string ApiKey { get; set; }

        /// <summary>
        /// Gets or sets an Android app id.
        /// </summary>
        [XmlAttribute("appIdAndroid")]
        public string AppIdAndroid { get; set; }

        /// <summary>
        /// Gets or sets an iOS app id.
        /// </summary>
        [XmlAttribute("appIdIos")]
        public string AppIdIos { get; set; }

        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        [XmlAttribute("domain")]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        [XmlAttribute("language")]
        public string Language { get; set; }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        [XmlAttribute("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show contact with the support via phone number.
        /// </summary>
        [XmlAttribute("phoneEnabled")]
        public bool PhoneEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the "Ask a question" (conversations) section.
        /// </summary>
        [XmlAttribute("questionsEnabled")]
        public bool QuestionsEnabled { get; set; }

        #region GenericXmlComponent implementation

        /// <summary>
        /// Unlike the other settings, this one is listed inside the implementation region and is
        /// passed to the view model as FaqEnabled.
        /// </summary>
        [XmlAttribute("faqEnabled")]
        /// <summary>
        /// Gets or sets a value indicating whether to show the "FAQ" section.
        /// </summary>
        public bool FaqEnabled { get; set; }

        /// <summary>
        /// Extra parameters for the ViewModel.
        /// </summary>
        protected override MvxBundle Bundle
        {
            get
            {
                var bundle = new MvxBundle();
                // A null name falls back to the localized help title; QuestionsEnabled is exposed
                // to the view model as ConversationEnabled.
                bundle.Write(new ViewModelParams
                {
                    Name = Name ?? Strings.Title_help,
                    ConversationEnabled = QuestionsEnabled,
                    FaqEnabled = this.FaqEnabled,
                    PhoneEnabled = PhoneEnabled,
                    Phone = Phone
                });
                return bundle;
            }
        }

        /// <summary>
        /// The is a ViewModel type of this component.
        /// </summary>
        protected override Type ViewModelType
        {
            get
            {
                return typeof(TelmeriaViewModel);
            }
        }

        /// <summary>
        /// Initializes the help service with the component settings.
        /// </summary>
        protected override void Init(int conferenceId)
        {
            // Language is forwarded but is not part of the validity check, so it may be empty.
            var initParams = new ServiceInitParams
            {
                ApiKey = ApiKey,
                AppIdIos = AppIdIos,
                AppIdAndroid = AppIdAndroid,
				Domain = this.Domain,
                Language = Language
            };
            var service = Mvx.Resolve<ITelmeria>();
            var bundle = new MvxBundle();
            bundle.Write(initParams);
            // The settings travel as a bundle, so the service reads them back through the
            // ServiceInitParams property names.
            service.Initialize(bundle);
        }

        /// <summary>
        /// Checks if a component is valid.
        /// </summary>
        protected override Boolean Valid
        {
            get
            {
                // The component is valid only when all four values are non-blank; the phone
                // settings and language are optional.
                return new[] { ApiKey, Domain, AppIdAndroid, AppIdIos }.All(s => !String.IsNullOrWhiteSpace(s));
            }
        }

        #endregion

        /// <summary>
        /// Property names form the bundle keys the view model reads back, so renaming one breaks
        /// that lookup.
        /// </summary>
        public sealed class ViewModelParams
        {
            public Boolean ConversationEnabled { get; set; }

            public string Name { get; set; }

            public Boolean PhoneEnabled { get; set; }

            public string Phone { get; set; }

            public Boolean FaqEnabled { get; set; }
        }

        public sealed class ServiceInitParams
        {
            public string ApiKey { get; set; }
            public string AppIdAndroid { get; set; }
            public string AppIdIos { get; set; }
            public string Domain { get; set; }
            public string Language { get; set; }
        }
    }
}
