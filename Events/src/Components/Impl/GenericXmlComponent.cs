using System;
using System.Linq;
namespace Events.Components.Impl
{
    /// <summary>
    /// Generic component that loaded from an xml document.
    /// </summary>
    using System;
    using System.Xml.Serialization;

    using global::Events.Data.Domain.Json;

    using Events.Components;

    using MvvmCross.Core.ViewModels;

    public abstract class GenericXmlComponent : UIComponent, IComponent
    {
        /// <summary>
        /// Null only until the Acl setter has run; after any assignment it holds an Acl, empty when
        /// no permission list was given.
        /// </summary>
        private Acl _acl;

        /// <summary>
        /// Gets or sets the name of the component.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the icon code.
        /// </summary>
        [XmlAttribute("icon")]
        public string Icon { get; set; }

        /// <summary>
        /// Gets or sets access control list.
        /// </summary>
        [XmlElement("ACL")]
        public AclXml Acl
        {
            get
            {
                // Builds a new XML object on every read, so changing the returned array does not
                // change the stored list.
                return _acl == null
                           ? null
                           : new AclXml
                                 {
                                     Permissions =
                                     _acl.Permissions == null
                                         ? null
                                         : _acl.Permissions.Select(id => new AclPermissionXml { Id = id }).ToArray()
                                 };
            }

            set
            {
                // A missing ACL element and an ACL without a Permissions array are handled the
                // same way.
                var list = value == null
                               ? null
                               : (value.Permissions == null
                                      ? null
                                      : value.Permissions.Select(p => p.Id).ToList());

                // Falls back to the shared empty ACL instead of null, so readers get an Acl object
                // once the setter has run.
                _acl = list != null ? new Acl(list) : global::Events.Data.Domain.Json.Acl.Empty;
            }
        }

        protected virtual string SegmentImageName { get { return string.Empty;} }

        /// <summary>
        /// Performs component initialization.
        /// </summary>
        /// <param name="conferenceId">
        ///     An identificator of the current conference.
        /// </param>
        protected virtual void Init(int conferenceId)
        {
        }

        /// <summary>
        /// Checks if a component is valid.
        /// </summary>
        protected virtual bool Valid
        {
            get
            {
                // Components without required settings are valid by default; subclasses override
                // this to reject incomplete configuration.
                return true;
            }
        }

        /// <summary>
        /// The is a ViewModel type of this component.
        /// </summary>
        protected abstract Type ViewModelType { get; }

        /// <summary>
        /// Extra parameters for the ViewModel.
        /// </summary>
        protected virtual MvxBundle Bundle
        {
            get
            {
                // A new, empty bundle is returned on each read when the component has no view
                // model parameters.
                return new MvxBundle();
            }
        }


        string UIComponent.Icon
        {
            get
            {
                return this.Icon;
            }
        }

        string IComponent.Name
        {
            get
            {
                return Name;
            }
        }

        string UIComponent.SegmentImageName
        {
            get
            {
                return this.SegmentImageName;
            }
        }

        Type UIComponent.ViewModelType
        {
            get
            {
                return ViewModelType;
            }
        }

        void UIComponent.InitComponent(int conferenceId)
        {
            this.Init(conferenceId);
        }

        bool IComponent.IsValid()
        {
            return this.Valid;
        }

        MvxBundle UIComponent.Bundle
        {
            get
            {
                return this.Bundle;
            }
        }

        /// <summary>
        /// Exposes the stored domain ACL, which stays null if the setter never ran, for example
        /// when the XML had no ACL element.
        /// </summary>
        Acl UIComponent.Acl
        {
            get
            {
                return _acl;
            }
        }
    }
}
