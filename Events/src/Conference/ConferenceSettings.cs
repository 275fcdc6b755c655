/*
 * The constructor copies the deserialized definition once into a SimpleConferenceSettings, and
 * every member afterwards reads from that store or delegates to it. Missing sections of the source
 * are treated as empty, address strings become absolute Uris or null, and the root's leftover menu
 * attributes are rebuilt into an element for ConferenceLogoXml. Component order is that of the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Events.Components;
using Events.Conference.Xml;
using MvvmCross.Platform.UI;

namespace Events.Conference
{
    /// <summary>
    /// Conference settings built from the deserialized conference definition; the values are held
    /// by a SimpleConferenceSettings.
    /// </summary>
    public sealed class ConferenceSettings : IConferenceSettings
    {
        /// <summary>
        /// Holds every value except Id.
        /// </summary>
        private readonly SimpleConferenceSettings _settings = new SimpleConferenceSettings();

        public ConferenceSettings(ConferenceSettingsXmlSource source)
        {
            // Id stays on this object and is not copied into the store.
            Id = source.Id;

            // ConferenceLogoXml reads the menu attributes and the title from one element; the
            // cached copy keeps its values, read once.
            var logo = new ConferenceLogoXml(new XElement("Conference",
                (source.MenuAttributes ?? new XmlAttribute[0]).Select(a => new XAttribute(a.LocalName, a.Value)),
                new XElement("ConferenceTitle", source.Title)));
            _settings.Logo = new ConferenceLogoCached(logo);
            // Enabled and TextColor come from the same rebuilt element as the cached logo.
            _settings.BravodorLogoEnabled = logo.Enabled;
            _settings.MenuTextColor = logo.TextColor;
            _settings.Title = source.Title;
            _settings.ConferenceColor = source.ConferenceColor;
            _settings.MenuLogoUrl = source.MenuLogoUrl;
            // A relative address such as "/about" becomes null here rather than failing later.
            _settings.MenuLogoTarget = ToUri(source.MenuLogoTarget);
            _settings.DefaultSessionImageUri = ToUri(source.DefaultSessionImageUrl);
            // XmlSerializer leaves the int at 0 when the localTimeOffset attribute is absent.
            _settings.LocalTimeOffset = source.LocalTimeOffset;

            // XmlSerializer leaves Services null when the element is absent.
            foreach (var service in source.Services ?? Enumerable.Empty<IServiceComponent>())
            {
                _settings.AddService(service);
            }

            // The stored list is the one the component lookups and GetComponent search.
            foreach (var component in source.UIComponents ?? Enumerable.Empty<UIComponent>())
            {
                _settings.AddUIComponent(component);
            }

            // Values stay strings. E.g. <Questions><Premoderation enabled="true"/></Questions>
            // becomes AdvancedSetting "Questions" holding ComponentSetting "Premoderation" with
            // {"enabled": "true"}. Two attributes with the same local name in different namespaces
            // make ToDictionary throw, failing the constructor.
            foreach (var feature in source.AdvancedSettings?.Elements() ?? Enumerable.Empty<XElement>())
            {
                _settings.AddSetting(new AdvancedSetting
                {
                    Name = feature.Name.LocalName,
                    Settings = feature.Elements().Select(c => new ComponentSetting
                    {
                        Name = c.Name.LocalName,
                        Settings = c.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value)
                    }).ToList()
                });
            }
        }

        public int Id { get; private set; }

        /// <summary>
        /// These collections are those of the store, not copies made here.
        /// </summary>
        public IReadOnlyCollection<AdvancedSetting> AdvancedSettings { get { return _settings.AdvancedSettings; } }
        public IReadOnlyCollection<IServiceComponent> Services { get { return _settings.Services; } }
        public IReadOnlyCollection<UIComponent> UIComponents { get { return _settings.UIComponents; } }

        /// <summary>
        /// Lookup, including search inside segments, is done by the store.
        /// </summary>
        public UIComponent GetComponent(Type componentType)
        {
            return _settings.GetComponent(componentType);
        }

        public TComponent GetComponent<TComponent>() where TComponent : UIComponent
        {
            return _settings.GetComponent<TComponent>();
        }

        public string ConferenceColor { get { return _settings.ConferenceColor; } }
        public bool BravodorLogoEnabled { get { return _settings.BravodorLogoEnabled; } }
        public int LocalTimeOffset { get { return _settings.LocalTimeOffset; } }
        public IConferenceLogo Logo { get { return _settings.Logo; } }
        public Uri MenuLogoTarget { get { return _settings.MenuLogoTarget; } }
        public string MenuLogoUrl { get { return _settings.MenuLogoUrl; } }
        public MvxColor MenuTextColor { get { return _settings.MenuTextColor; } }
        public Uri DefaultSessionImageUri { get { return _settings.DefaultSessionImageUri; } }
        public string Title { get { return _settings.Title; } }

        /// <summary>
        /// Relative or malformed addresses give null.
        /// </summary>
        private static Uri ToUri(string url)
        {
            Uri uri;
            // A null url short-circuits before TryCreate and also gives null.
            return url != null && Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri : null;
        }
    }
}
