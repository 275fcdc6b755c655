/*
 * Reads a chat host and port from XML attributes, checks them, and supplies the view model type
 * and navigation bundle for the chat contacts screen. Valid inspects the raw attribute strings,
 * while Init copies them into the typed Hostname and Port properties.
 */
using System;
using Events.ViewModels;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.Messenger;
using System.Xml.Serialization;

namespace Events.Components.Impl
{
    [Component("Chat")]
    public sealed class ChatComponent : GenericXmlComponent
    {
        #region XML Elements

        [XmlAttribute("host")]
        public string XmlHostname { get; set; }

        [XmlAttribute("port")]
        public string XmlPort { get; set; }

        #endregion

        public ChatComponent()
        {
        }

        protected override void Init(int conferenceId)
        {
            // If XmlPort does not parse, TryParse leaves port at 0, so "abc" or a missing
            // attribute gives Port 0.
            var port = 0;

            int.TryParse(XmlPort, out port);

            Hostname = XmlHostname;
            Port = port;
        }

        protected override Type ViewModelType
        {
            get { return typeof(ChatContactsViewModel); }
        }

        protected override MvxBundle Bundle
        {
            get
            {
                // Only the title is passed on, taken from the component's Name.
                var parameters = new ChatContactsViewModel.Parameters
                {
                    Title = Name
                };

                return new MvxBundle(parameters.ToSimplePropertyDictionary());
            }
        }

        protected override bool Valid
        {
            get
            {
                int port;

                // A host passes when CheckHostName recognises it as a DNS name or IP address, and
                // the port passes when it is any value int.TryParse accepts.
                return XmlHostname != null
                       && Uri.CheckHostName(XmlHostname) != UriHostNameType.Unknown
                       && int.TryParse(XmlPort, out port);
            }
        }

        public string Hostname { get; private set; }
        public int Port { get; private set; }
    }
}
