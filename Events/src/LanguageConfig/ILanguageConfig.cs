using System.Collections.Generic;
using Events.AppSettings;

namespace Events.LanguageConfig
{
    public interface ILanguageConfig
    {
        /// <summary>
        /// The configured languages that the app settings list as supported, in that order.
        /// </summary>
        IReadOnlyCollection<ILanguage> SupportedLanguages(IAppSettings appSettings);
    }
}
