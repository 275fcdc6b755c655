/*
 * A component marked "Browser" that opens BrowserListViewModel with no bundle. Its label and icon
 * are read from XML elements and fall back to the localized browser string and "web" when they are
 * absent. It is always valid and its initialization does nothing.
 */
using System.Xml.Serialization;
using Events.ViewModels;

namespace Events.Components.Impl
{
    [Component("Browser")]
    internal class BrowserComponent : IUIComponent, IComponentWithCustomIcon
    {
        #region Properties

        [XmlElement("displayName")]
        public string DisplayName { get; set; }

        string IUIComponent.Icon
        {
            get
            {
                // Only null falls back to "web". An empty string from the XML is returned as is.
                return DisplayIcon ?? "web";
            }
        }

        string IComponent.Name
        {
            // A null DisplayName falls back to the localized menu label.
            get { return DisplayName ?? Strings.MenuItem_browser; }
        }

        [XmlElement("icon")]
        public string DisplayIcon { get; set; }

        #endregion

        #region IUIComponent

        string IUIComponent.SegmentImageName
        {
            get
            {
                return "ic_web";
            }
        }

        Cirrious.MvvmCross.ViewModels.MvxBundle IUIComponent.Bundle
        {
            get
            {
                return null;
            }
        }

        System.Type IUIComponent.ViewModelType
        {
            get
            {
                return typeof(BrowserListViewModel);
            }
        }

        public void InitComponent()
        {
        }

        public bool IsValid()
        {
            return true;
        }
        #endregion
    }
}
