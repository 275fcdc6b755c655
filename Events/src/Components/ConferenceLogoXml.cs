/*
 * Exposes the menu logo settings of a conference by reading attributes and one child element of a
 * settings XML element on every property access. Missing or malformed attributes fall back to
 * defaults: null strings and URIs, logo type 0, a white text colour and an enabled logo. Nothing
 * is cached, so changes to the element show up on the next read.
 */
using System;
using MvvmCross.Platform.UI;
using Events.Utils;
using System.Xml.Linq;

namespace Events.Components
{
    internal sealed class ConferenceLogoXml : IConferenceLogo
    {
        private readonly XElement _settings;

        public ConferenceLogoXml(XElement settings)
        {
            _settings = settings;
        }

        public string BackgroundUrl
        {
            get
            {
                XAttribute menuBackground = _settings.Attribute("menuBackground");
                return menuBackground == null ? null : menuBackground.Value;
            }
        }

        public bool Enabled
        {
            get
            {
                XAttribute bravodorLogo = _settings.Attribute("bravodorLogoEnabled");
                string bravodorLogoString = bravodorLogo == null ? null : bravodorLogo.Value;
                bool enabled;
                // Only a value that parses as false disables the logo. A missing attribute, or
                // text such as "no", fails to parse and yields true.
                return !bool.TryParse(bravodorLogoString, out enabled) || enabled;
            }
        }

        public string IconUrl
        {
            get
            {
                XAttribute menuIcon = _settings.Attribute("menuIcon");
                return menuIcon == null ? null : menuIcon.Value;
            }
        }

        public ConferenceLogoType LogoType
        {
            get
            {
                XAttribute menuLogoType = _settings.Attribute("menuUpperLogoType");
                int logo;
                // A missing or non-integer value becomes 0. The cast does not check the range, so
                // "7" yields (ConferenceLogoType)7 whether or not that member is defined.
                if (!int.TryParse(menuLogoType == null ? null : menuLogoType.Value, out logo))
                    logo = 0;
                return (ConferenceLogoType)logo;
            }
        }

        public string MenuUpperLogoUrl
        {
            get {
                XAttribute menuUpperLogoUrl = _settings.Attribute("menuUpperLogoUrl");
                return menuUpperLogoUrl == null ? null : menuUpperLogoUrl.Value;
            }
        }

        public Uri TargetLink
        {
            get {
                XAttribute menuUpperLogoTarget = _settings.Attribute("menuUpperLogoTarget");
                string str = menuUpperLogoTarget == null ? null : menuUpperLogoTarget.Value;
                Uri uri = null;
                // Only absolute URIs are accepted. A relative value such as "/home" fails
                // TryCreate and gives null.
                return str != null && Uri.TryCreate(str, UriKind.Absolute, out uri) ? uri : null;
            }
        }

        public MvxColor TextColor
        {
            get {
                XAttribute menuColor = _settings.Attribute("menuColor");
                string menuColorString = menuColor == null ? null : menuColor.Value;
                MvxColor color;
                if (menuColorString != null && ColorUtils.TryParseColor(menuColorString, out color)) {
                    return color;
                }

                // Fallback when the attribute is absent or ColorUtils cannot parse it: all four
                // channels at 255.
                return new MvxColor(255, 255, 255, 255);
            }
        }

        public string Title
        {
            // Unlike the attribute-based properties, this one requires a ConferenceTitle child
            // element and does no null check on it.
            get { return _settings.Element("ConferenceTitle").Value; }
        }
    }
}
