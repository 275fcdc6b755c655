/*
 * Component read from XML, with a url element and two tab-name attributes, that opens
 * MyOfficeViewModel. It overrides the view model type, the validity check and the navigation
 * bundle of GenericXmlComponent. The bundle carries Name as the title and the two tab titles,
 * falling back to the localized Strings titles when an attribute is absent.
 */
using System;
using System.Xml.Serialization;
using MvvmCross.Core.ViewModels;

namespace Events.Components.Impl
{
    [Component("MyOffice")]
    public class MyOfficeComponent : GenericXmlComponent
    {
        [XmlElement("url")]
        public string ResourceUrl { get; set; }

        [XmlAttribute("personalInfoTabName")]
        public string PersonalInfoTitle { get; set; }

        [XmlAttribute("myProfileTabName")]
        public string MyProfileTitle { get; set; }

        protected override Type ViewModelType
        {
            get { return typeof(MyOfficeViewModel); }
        }

        protected override bool Valid
        {
            // Only a non-empty Name makes the component valid; ResourceUrl and the tab names are
            // not checked.
            get { return !string.IsNullOrEmpty(Name); }
        }

        protected override MvxBundle Bundle
        {
            get
            {
                // Each read of this property builds and returns a new bundle.
                var bundle = new MvxBundle();
                bundle.Write(new MyOfficeViewModel.Arguments()
                {
                    Title = Name, 
                    PersonalInfoTitle = PersonalInfoTitle ?? Strings.Title_MyInfo,
                    MyProfileTitle = MyProfileTitle ?? Strings.Title_MyProfile
                });
                return bundle;       
            }
        }
    }
}
