/*
 * Describes a web-view component read from XML attributes. Valid checks the raw url, type and
 * link-handling strings, Init parses them into ComponentType and OpenLinksInApp, and Bundle turns
 * the result into navigation parameters for UniversalWebComponentViewModel. GenerateResource maps
 * the url either to a remote URI or to a local file name, depending on the type.
 */
using System;
using System.Xml.Serialization;
using Events.Data;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;

namespace Events.Components.Impl
{
    [Component("WebView")]
    public class WebViewComponent : GenericXmlComponent
    {
        public WebViewComponent() { }

        [XmlAttribute("url")]
        public string Url { get; set; }

        [XmlAttribute("openLinksInApp")]
        public string OpenLinksInAppString { get; set; }

        [XmlAttribute("type")]
        public string WebViewTypeString { get; set; }

        /// <summary>
        /// Enum.Parse and bool.Parse throw on any string that Valid rejects. Both match
        /// case-insensitively, so values such as "zip" and "True" are accepted.
        /// </summary>
        protected override void Init(int conferenceId)
        {
            ComponentType = (WebViewComponentType)Enum.Parse(typeof(WebViewComponentType), WebViewTypeString, true);
            OpenLinksInApp = bool.Parse(OpenLinksInAppString);
        }

        protected override Type ViewModelType
        {
            get { return typeof(UniversalWebComponentViewModel); }
        }

        protected override MvxBundle Bundle
        {
            // Reads ComponentType and OpenLinksInApp, so it depends on Init having already parsed
            // the string attributes.
            get
            {
                return UniversalWebViewModel.CreateViewModelParametersBundle(
                    GenerateResource(Url, ComponentType),
                    //title
                    Name,
                    //subtitle
                    null,
					// no pull to refresh
					false,
                    //openLinksInApp is from config
                    OpenLinksInApp,
					//rightImageType
                    null,
                    // leftImageType
                    WebViewImageType.Menu,
					// we have a left menu
					true,
                    //activityTypeName
                    String.Format("Web-view {0}", Name));
            }
        }

        protected override bool Valid
        {
            get
            {
                WebViewComponentType webViewType;
                bool boolValue;
                // A relative string also passes the URI check, which lets a bare zip file name
                // through as well as absolute links.
                return !String.IsNullOrWhiteSpace(Url)
                    && Uri.IsWellFormedUriString(Url, UriKind.RelativeOrAbsolute)
                    && Enum.TryParse(WebViewTypeString, true, out webViewType)
                    && bool.TryParse(OpenLinksInAppString, out boolValue);
            }
        }

        public bool ShouldBounce { get { return false; } }

        public bool OpenLinksInApp { get; private set; }

        public WebViewComponentType ComponentType { get; private set; }
        public static WebViewResource GenerateResource(string url, WebViewComponentType type)
        {
            // UriBuilder also accepts a string without a scheme and treats it as http. For Zip
            // only the last path segment is kept, so "packs/site.zip" becomes "site.zip". Any
            // other enum value throws.
            switch (type)
            {
                case WebViewComponentType.Link:
                    var builder = new UriBuilder(url);
                    return WebViewResource.FromUri(builder.Uri);
                case WebViewComponentType.Zip:
                    return WebViewResource.FromPath(System.IO.Path.GetFileName(url));
                default:
                    throw new ArgumentException("Unsupported type of WebViewComponent");
            }
        }
    }
}
