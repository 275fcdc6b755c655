using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using Events.AppSettings;
using Events.LanguageConfig;
using Events.Services;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    /// <summary>
    /// Lets the user pick the app language among the supported ones; the pick is applied and kept
    /// by the culture selection service, and the screen closes.
    /// </summary>
    public sealed class ChooseLanguageViewModel : BaseViewModel
    {
        /// <summary>
        /// Name of the embedded language list in the core assembly.
        /// </summary>
        private const string LanguageConfigResource = "Events.language-config.xml";

        private readonly ICultureSelectionService _cultureSelectionService;
        private readonly IReadOnlyCollection<ILanguage> _languages;
        private readonly MvxCommand<ILanguage> _selectLanguageCommand;

        public ChooseLanguageViewModel(IAppSettings appSettings, ICultureSelectionService cultureSelectionService)
        {
            _cultureSelectionService = cultureSelectionService;
            using (var config = new LanguageConfigXml(typeof(App).Assembly.GetManifestResourceStream(LanguageConfigResource)))
            {
                _languages = config.SupportedLanguages(appSettings);
            }
            _selectLanguageCommand = new MvxCommand<ILanguage>(SelectLanguage);

            Title = Strings.ChooseLang_title;
            ScreenName = "Choose language";
        }

        public IReadOnlyCollection<ILanguage> Languages
        {
            get { return _languages; }
        }

        /// <summary>
        /// Takes the chosen language as parameter.
        /// </summary>
        public ICommand SelectLanguageCommand
        {
            get { return _selectLanguageCommand; }
        }

        private void SelectLanguage(ILanguage language)
        {
            _cultureSelectionService.ApplyCulture(new CultureInfo(language.Id));
            Close(this);
        }
    }
}
