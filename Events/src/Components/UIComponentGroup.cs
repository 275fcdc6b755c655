/*
 * Represents a UI component that is also an enumerable container of child components, read from
 * XML with icon and name attributes. It merges the children's access-control permissions into one
 * distinct list. On initialization it initializes every child before registering itself with the
 * component resolver. Derived groups supply the view-model type and may override the segment
 * image, navigation bundle and validity check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Events.Conference.Xml;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.Components
{
    public abstract class UIComponentGroup : XmlUIComponents, UIComponent
    {
        public abstract Type ViewModelType { get; }

        public List<UIComponent> Subcomponents
        {
            get
            {
                // Returns a fresh copy of the enumerated children on each call, so changes to the
                // returned list do not alter the group.
                return this.ToList();
            }
        }

        [XmlAttribute("icon")]
        public string Icon { get; set; }

        string UIComponent.Icon
        {
            get
            {
                return Icon;
            }
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        string IComponent.Name
        {
            get
            {
                return Name;
            }
        }

        public virtual string SegmentImageName
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual MvxBundle Bundle
        {
            get
            {
                return new MvxBundle();
            }
        }
        
        public Data.Domain.Json.Acl Acl
        {
            get {
                // Null children and children with no ACL or no permissions are skipped, and a
                // nested group contributes its own merged set. For example, children with
                // permissions {A, B} and {B, C} yield an ACL of A, B, C.
                var subcomponentACLs = (from subcomponent in this
                    where subcomponent?.Acl?.Permissions != null
                    from permission in subcomponent.Acl.Permissions
                    select permission).Distinct();
                
                return subcomponentACLs.Any() ? new Data.Domain.Json.Acl (subcomponentACLs.ToList ()) : Data.Domain.Json.Acl.Empty; 
            }
        }

        public virtual void InitComponent(int conferenceId)
        {
            foreach (var subcomponent in Subcomponents)
            {
                subcomponent.InitComponent(conferenceId);
            }
            Mvx.Resolve<IComponentResolver>().RegisterComponent(this);
        }

        public virtual bool IsValid()
        {
            return true;
        }
    }
}
