/*
 * Configures a web component for the personal account page. The name and icon come from XML
 * settings, with built-in defaults when they are absent, and bounce is switched off. The bundle
 * points a UniversalWebViewModel at the current conference's MyOffice address. It is rebuilt on
 * every read and resolves the conference manager each time, so it follows whichever conference is
 * current at that moment.
 */
using System;
using System.Xml.Serialization;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Events.Components.Impl;
using Events.Components.Util;
using Events.ViewModels;

namespace Events.Components
{
    [Component("MyOffice")]
    public class MyOfficeComponent : UniversalWebComponent
    {
        [XmlElement("displayName")]
        public String DisplayName { get; set; }

        protected override String Name
        {
            get { return DisplayName ?? Strings.Title_profile; }
        }

        protected override String Icon
        {
            get { return DisplayIcon ?? "profile"; }
        }

        protected override Boolean IsBounce
        {
            get { return false; }
        }

        protected override MvxBundle Bundle
        {
            get
            {
                var manager = Mvx.Resolve<IConferenceManager>();
                var urlString = NetworkingUriComposer.MyOffice( manager.CurrentConference ).AbsoluteUri;
                // The error message is passed empty, while a separate unreachableMessage string is
                // supplied below.
                const String errorMessage = "";
                var screenName = Name;
                var bounce = IsBounce;
                // Alongside the address, the bundle asks the view model to add the current time
                // offset, to use menu-style images and to track the screen as "Personal account".
                return UniversalWebViewModel.CreateViewModelParametersBundle(
                    urlString,
                    errorMessage,
                    screenName,
                    bounceEnabled: bounce,
                    addCurrentTimeOffset: true,
                    unreachableMessage: Strings.Error_networkiEnreachableOnProfilePage,
                    imagesType: WebViewImageType.Menu,
                    screenTrackingName: "Personal account");
            }
        }
    }
}
