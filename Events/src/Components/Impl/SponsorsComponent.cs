/*
 * Sponsors menu component that opens the universal web view model on the sponsors page. Its icon
 * and display name can come from the XML elements "icon" and "displayName", falling back to
 * "sponsors" and the localized sponsors title. It always reports itself valid, and its
 * initialisation does nothing.
 */
using Cirrious.MvvmCross.ViewModels;
using Events.ViewModels;
using System;
using System.Xml.Serialization;

namespace Events.Components.Impl
{
    [Component("Sponsors")]
    internal sealed class SponsorsComponent : IUIComponent, IComponentWithCustomIcon
    {
        Type IUIComponent.ViewModelType
        {
            get { return typeof(UniversalWebViewModel); }
        }

        MvxBundle IUIComponent.Bundle
        {
            // A new parameter bundle is built on each read. It points the web view at
            // sponsors.html, titled with the localized sponsors string.
            get { return UniversalWebViewModel.CreateViewModelParametersBundle(string.Empty, SponsorsContract.DataFileName, Strings.Title_sponsors, null, true, false, null, WebViewImageType.Menu, true, null); }
        }

        string IUIComponent.SegmentImageName
        {
            get { return string.Empty; }
        }

        bool IUIComponent.IsValid()
        {
            return true;
        }

        [XmlElement("icon")]
        public string DisplayIcon { get; set; }

        string IUIComponent.Icon
        {
            // An unset or null icon element falls back to the "sponsors" icon name.
            get { return DisplayIcon ?? "sponsors"; }
        }

        [XmlElement("displayName")]
        public string DisplayName { get; set; }

        string IComponent.Name
        {
            // Without a displayName element, the localized sponsors title is shown.
            get { return DisplayName ?? Strings.Title_sponsors; }
        }

        void IComponent.InitComponent()
        {
            //just do nothing
        }

        public static class SponsorsContract
        {
            public const string DataFileName = "sponsors.html";
        }
    }
}
