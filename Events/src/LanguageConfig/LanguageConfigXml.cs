/*
 * Reads a language list from an XML config stream and returns the entries whose id matches a
 * locale in the app settings. The underscore-prefixed classes are the XmlSerializer shapes for the
 * config root and for each language entry. LanguageConfigXml deserializes them from the stream it
 * was given and disposes that stream when it is itself disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Events.AppSettings;
using Events.Utils;

namespace Events.LanguageConfig
{
	#region DataHolders

	[XmlRoot("config")]
	public sealed class _LanguageConfigXml
	{
		public _LanguageConfigXml()
		{}

		[XmlArray("languages",Form = XmlSchemaForm.Unqualified)]
		[XmlArrayItem("language",Type = typeof(_LanguageXml),Form = XmlSchemaForm.Unqualified)]
		public _LanguageXml[] Languages { get; set; }
	}

	public sealed class _LanguageXml : ILanguage
	{
		public _LanguageXml()
		{}

		[XmlElement("applyButton")]
		public string ApplyButton { get; set; }

		[XmlElement("flag")]
		public string Flag { get; set; }

		[XmlAttribute("id")]
		public string Id { get; set; }

		[XmlElement("name")]
		public string Name { get; set; }
	}
	#endregion
	
	public sealed class LanguageConfigXml : IDisposable, ILanguageConfig
	{
		private readonly Stream _stream;

		public LanguageConfigXml(Stream srcStream)
		{
			_stream = srcStream;
		}

		private static XmlSerializer Serializer
		{
			// A new serializer is built on each access.
			get { return new XmlSerializer(typeof (_LanguageConfigXml)); }
		}

		private IEnumerable<ILanguage> AllLanguages()
		{
			// Deserialization reads the stream from its current position.
			return ((_LanguageConfigXml)Serializer.Deserialize(_stream)).Languages;
		}

		public IReadOnlyCollection<ILanguage> SupportedLanguages(IAppSettings appSettings)
		{
			return SupportedLanguages(appSettings.SupportedLocales);
		}

		private IReadOnlyCollection<ILanguage> SupportedLanguages(IEnumerable<string> supportedLocales)
		{
			// Join keeps the order of the supported locales and drops any locale without a
			// language: locales en, de against languages de, fr give just de. A duplicated locale
			// or id yields duplicate entries.
			return ListExtensions.AsReadonly(
				supportedLocales.Join(AllLanguages(), 
					id => id,
					l => l.Id,
					(id,l) => l)
					.ToList());
		}

		void IDisposable.Dispose()
		{
			_stream.Dispose();
		}
	}
}
