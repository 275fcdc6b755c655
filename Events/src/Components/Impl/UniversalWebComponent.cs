/*
 * A web-view component marked "Universal" whose settings arrive from XML as strings and are turned
 * into typed values when read. Every interface member is implemented explicitly and forwards to a
 * protected virtual member, so a subclass changes behavior by overriding those members. The XML
 * may name a custom view model type. IsValid checks that this name resolves to a type assignable
 * to UniversalWebViewModel, and Bundle packs the URLs, name and flags into that view model's
 * parameters.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using Cirrious.MvvmCross.ViewModels;
using Events.ViewModels;

namespace Events.Components.Impl
{
    [Component("Universal")]
    public class UniversalWebComponent : IUIComponent
    {
        #region Properties
        [XmlElement("modelViewType")]
        public string ModelViewTypeName { get; set; }

        [XmlElement("name")]
        public string ComponentName { get; set; }

        [XmlElement("url")]
        public string ResourceUrl { get; set; }

        [XmlElement("urlOffline")]
        public string LocalUrl { get; set; }

        [XmlElement("navigationEnabled")]
        public string NavigationEnabledString { get; set; }

        [XmlElement("isBounce")]
        public string IsBounceString { get; set; }

        [XmlElement("icon")]
        public string DisplayIcon { get; set; }

        /// <summary>
        /// Boolean.TryParse ignores case and surrounding whitespace. A null or unparsable value
        /// such as "yes" or "1" gives true, so navigation is off only when the XML says "false".
        /// </summary>
        public bool NavigationEnabled
        {
            get
            {
                bool retval;
                if (!Boolean.TryParse(NavigationEnabledString, out retval))
                {
                    retval = true;
                }
                return retval;
            }
        }
        #endregion

        #region Overridable
        protected virtual bool IsValid
        {
            get
            {
                // No name means the default view model is used, which is always acceptable.
                if (string.IsNullOrEmpty(ModelViewTypeName))
                {
                    return true;
                }

                // Type.GetType returns null rather than throwing when the name cannot be resolved.
                // A name without an assembly qualifier is looked up only in the calling assembly
                // and the core library.
                var viewModelType = Type.GetType(ModelViewTypeName);
                if (viewModelType == null)
                {
                    return false;
                }

                // Accepts UniversalWebViewModel itself or any subclass of it.
                return typeof (UniversalWebViewModel).GetTypeInfo().IsAssignableFrom(viewModelType.GetTypeInfo());
            }
        }

        protected virtual Type ViewModelType
        {
            get
            {
                // An empty or null name falls back to the default view model, as in IsValid.
                return !string.IsNullOrEmpty(ModelViewTypeName)
                    ? Type.GetType(ModelViewTypeName)
                    : typeof (UniversalWebViewModel);
            }
        }

        protected virtual MvxBundle Bundle
        {
            get
            {
                // A new bundle is built on every read, so it reflects the current values of the
                // XML-bound properties. The last argument is a label of the form "Web-view
                // <name>".
                var bundle = UniversalWebViewModel.CreateViewModelParametersBundle(
                    ResourceUrl, LocalUrl, ComponentName,
                    null, IsBounce, NavigationEnabled,
                    null, WebViewImageType.Menu, true,
                    string.Format("Web-view {0}", ComponentName));
                return bundle;
            }
        }

        protected virtual string SegmentImageName
        {
            get
            {
                return String.Empty;
            }
        }

        protected virtual string Icon
        {
            get
            {
                return DisplayIcon ?? "web";
            }
        }

        protected virtual void InitComponent()
        {

        }

        protected virtual string Name
        {
            get { return ComponentName; }
        }

        /// <summary>
        /// Follows the same rule as NavigationEnabled: only a parsable "false" turns bounce off.
        /// </summary>
        protected virtual bool IsBounce
        {
            get
            {
                bool retval;
                if (!Boolean.TryParse(IsBounceString, out retval))
                {
                    retval = true;
                }
                return retval;
            }
        }
        #endregion

        #region Implements
        /// <summary>
        /// These explicit implementations route interface calls through the virtual members, so
        /// subclass overrides take effect for callers that only hold the interface.
        /// </summary>
        Type IUIComponent.ViewModelType
        {
            get { return ViewModelType; }
        }

        MvxBundle IUIComponent.Bundle
        {
            get { return Bundle; }
        }

        string IUIComponent.SegmentImageName
        {
            get { return SegmentImageName; }
        }

        bool IUIComponent.IsValid()
        {
            return IsValid;
        }

        string IComponent.Name
        {
            get { return Name; }
        }

        void IComponent.InitComponent()
        {
            InitComponent();
        }

        string IUIComponent.Icon
        {
            get { return Icon; }
        }
        #endregion
    }
}
