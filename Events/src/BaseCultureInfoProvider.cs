/*
 * Resolves the CultureInfo for the system and for the application from language codes that
 * subclasses supply. GetApplicationCultureInfo picks its source by application kind. In Preview it
 * uses the system culture, but only for "ru" or "en". Otherwise it uses the configured language,
 * where empty or "all" means the system culture. Every path ends in CreateCultureInfo, which
 * normalizes the code and falls back to "en" when the code is empty or CultureInfo rejects it.
 */
using System;
using System.Globalization;
using Events.Logging;

namespace Events
{
	public abstract class BaseCultureInfoProvider
		: Services.Localization.ICultureInfoProvider
	{
		private const string LocaleAllLocalesAllowed = "all";
		private const string DefaultLanguageCode = "en";

		private readonly ILogger _logger;

		public BaseCultureInfoProvider(ILogger logger)
		{
			_logger = logger;
		}

		protected abstract string GetSystemLanguageCode();
		protected abstract string GetConfigLanguageName();

		public CultureInfo GetSystemCultureInfo()
		{
			var langCode = GetSystemLanguageCode();
			return CreateCultureInfo(langCode);
		}

		public CultureInfo GetApplicationCultureInfo()
		{
			if (AppEnvironment.ApplicationKind == AppSettings.ApplicationKind.Preview)
			{
				var systemCulture = GetSystemCultureInfo();
				// Only the culture name prefix is checked, so "ru-RU" or "en-GB" is kept as is,
				// while "de-DE" falls through to plain "en".
				if (systemCulture.Name.ToLowerInvariant().StartsWith("ru"))
				{
					return systemCulture;
				}
				if (systemCulture.Name.ToLowerInvariant().StartsWith(DefaultLanguageCode))
				{
					return systemCulture;
				}

				return CreateCultureInfo(DefaultLanguageCode);
			}
			
			
			var configLanguage = GetConfigLanguageName();
			// A missing config value is treated like "all", so the application follows the system
			// culture.
			if (string.IsNullOrEmpty(configLanguage))
			{
				configLanguage = LocaleAllLocalesAllowed;
			}

			if (configLanguage.Equals(LocaleAllLocalesAllowed, StringComparison.OrdinalIgnoreCase))
			{
				return GetSystemCultureInfo();
			}

			return CreateCultureInfo(configLanguage);
		}

		private CultureInfo CreateCultureInfo(string langCode)
		{
			if (string.IsNullOrEmpty(langCode))
			{
				_logger.Warning("Language code is empty. Fallback to default {0}", DefaultLanguageCode);
				langCode = DefaultLanguageCode;
			}

			var langCodeValue = ConvertToSupportedAbriviation(langCode);
			CultureInfo cultureInfo = null;
			try
			{
				cultureInfo = new CultureInfo(langCodeValue);
			}
			catch (CultureNotFoundException)
			{
				_logger.Warning("Language code {0} is not supported. Fallback to default {1}", langCodeValue,
					DefaultLanguageCode);
			}
			if (cultureInfo == null)
			{
				cultureInfo = new CultureInfo(DefaultLanguageCode);
			}

			return cultureInfo;
		}

		/// <summary>
		/// Underscores become hyphens, so "pt_BR" turns into "pt-BR". Only the exact text "kk-KZ"
		/// is then mapped to "kk"; "kk-kz" passes through unchanged.
		/// </summary>
		private string ConvertToSupportedAbriviation(string value)
		{
			var result = value.Replace("_", "-");

			switch (result)
			{
				case "kk-KZ":
					_logger.Warning("Language code '{0}' is not supported. Change locale to '{1}'.", result, "kk");
					result = "kk";
					break;
			}

			return result;
		}
	}
}
