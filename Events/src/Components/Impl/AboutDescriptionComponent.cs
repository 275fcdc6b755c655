/*
 * Declares the "About" segment component that is read from XML. Its background attribute is
 * carried into the view model's bundle, and it names the about page's HTML file and the segment
 * icon. AboutDescriptionViewModel reads the bundle's "background" entry and looks up HtmlFile.
 */
#region using

using Events.Services;
using Events.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using Events.EVResource;

#endregion

namespace Events.Components.Impl
{
    [Component("AboutDescription")]
    public sealed class AboutDescriptionComponent : GenericXmlComponent
    {
        public const string HtmlFile = "about.html";
        public const string BackgroundImageFile = "about_background";

        /// <summary>
        /// Filled from the element's "background" attribute, and null when that attribute is
        /// absent.
        /// </summary>
        [XmlAttribute("background")]
        public string BackgroundPath { get; set; }

        protected override string SegmentImageName { get { return "ic_about"; } }

        protected override System.Type ViewModelType
        {
            get
            {
                return typeof(AboutDescriptionViewModel);
            }
        }

        protected override MvvmCross.Core.ViewModels.MvxBundle Bundle
        {
            get
            {
                // A new bundle is built on every read, so it always carries the current
                // BackgroundPath, even when that is null.
                return new MvvmCross.Core.ViewModels.MvxBundle()
                {
                    Data =
                    {
                        {"background",BackgroundPath}
                    }
                };
            }
        }
    }
}
