/*
 * Registers the "HashtagNews" component, takes its user and tag from XML attributes and opens it
 * with TweetListViewModel; its bundle and icon are whatever GenericXmlComponent provides.
 */
#region using

using System;
using Events.Components.Impl;
using Events.Components.Twitter.ViewModel;
using Newtonsoft.Json;
using System.Xml.Serialization;

#endregion

namespace Events.Components.Twitter
{
    [Component("HashtagNews")]
    public class TwitterHashtagComponent : GenericXmlComponent
    {
        [XmlAttribute("user")]
        public String User { get; set; }

        [XmlAttribute("tag")]
        public String HashTag { get; set; }

        protected override Type ViewModelType
        {
            get { return typeof(TweetListViewModel); }
        }
    }
}
