/*
 * Turns conference XML into settings: XmlSerializer reads a ConferenceSettingsXmlSource, which is
 * wrapped in ConferenceSettings, and each UI component is then initialized with the conference id.
 * ParseId reads only the root element's id attribute.
 */
using Events.Conference.Xml;
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Events.Conference
{
	public sealed class ConferenceParser
	{		
		public ConferenceParser()
		{
		}

		public IConferenceSettings Parse(string xml)
		{
			var settings = Parse(XElement.Parse(xml));

			foreach (var component in settings.UIComponents)
			{
				// Every UI component receives the parsed conference id before the settings are
				// returned.
				component.InitComponent(settings.Id);
			}

			return settings;
		}

		ConferenceSettings Parse (XElement element)
		{
            using (var reader = element.CreateReader())
            {
                var serializer = new XmlSerializer(typeof(ConferenceSettingsXmlSource));
                return new ConferenceSettings((ConferenceSettingsXmlSource)serializer.Deserialize(reader));
            }
        }

		internal int ParseId(string rawXml)
		{
			XElement xEventInfo;

			try
			{
				xEventInfo = XElement.Parse(rawXml);
			}
			catch (XmlException)
			{
				throw new ArgumentException("Invalid xmlData provided");
			}

			int id;
			// A non-integer id such as "abc" or "1.5" becomes ArgumentException, just as malformed
			// XML does above.
			if (!int.TryParse(xEventInfo.Attribute("id").Value, out id))
			{
				throw new ArgumentException("Invalid id format");
			}

			return id;
		}
	}
}
