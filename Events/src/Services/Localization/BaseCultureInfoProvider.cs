namespace Events.Services.Localization
{
	using System.Globalization;

	using Events.AppSettings;

	/// <summary>
	/// Provider culture to use
	/// </summary>
	public abstract class BaseCultureInfoProvider : ICultureInfoProvider
	{
		/// <summary>
		/// The origin.
		/// </summary>
		private readonly ICultureInfoProvider _origin;

		/// <summary>
		/// Initializes a new instance of the <see cref="Events.Services.Localization.BaseCultureInfoProvider"/> class.
		/// </summary>
		/// <param name='appSettings'>
		/// App settings.
		/// </param>
		/// <param name="cultureStore">Culture store.</param>
		protected BaseCultureInfoProvider(IAppSettings appSettings, ICultureStore cultureStore)
		{
			// The strategy is chosen once, here, so a later change to LanguageSelectionEnabled has
			// no effect on an existing provider.
			_origin = BaseCultureInfoProvider.Origin(appSettings, cultureStore, new SystemLanguageAware(this));
		}

		/// <summary>
		/// Gets the preferred culture for the <see cref="Events.Services.Localization.CultureInfoType"/> type.
		/// </summary>
		public CultureInfo GetPreferredCultureForType(CultureInfoType type)
		{
			return this._origin.GetPreferredCultureForType(type);
		}

		/// <summary>
		/// Gets the system language code.
		/// </summary>
		/// <returns>The system language code.</returns>
		protected abstract string GetSystemLanguageCode();

		/// <param name="appSettings">App settings.</param>
		/// <summary>
		/// Return Origin based on provided Language type
		/// </summary>
		static ICultureInfoProvider Origin(IAppSettings appSettings, ICultureStore cultureStore, ISystemLanguageAware systemLangAware)
		{
			// User choice from the culture store wins when selection is enabled; otherwise the
			// device language is used through the derived class.
			ICultureInfoProvider origin;
			if (appSettings.LanguageSelectionEnabled) {
				origin = new SelectedLanguageProvider(appSettings, cultureStore);	
			}	else {
				origin = new DefaultLanguageProvider(appSettings, systemLangAware);	
			}

			return origin;
		}

		/// <summary>
		/// System language aware.
		/// </summary>
		private sealed class SystemLanguageAware : ISystemLanguageAware
		{
			/// <summary>
			/// Native provider
			/// </summary>
			BaseCultureInfoProvider _nativeProvider;

			/// <summary>
			/// Initializes a new instance of the <see cref="Events.Services.Localization.BaseCultureInfoProvider.SystemLanguageAware"/> class.
			/// </summary>
			/// <param name='nativeprovider'>
			/// Nativeprovider.
			/// </param>
			public SystemLanguageAware(BaseCultureInfoProvider nativeprovider)
			{
				_nativeProvider = nativeprovider;
			}

			/// <summary>
			/// Gets the system language code.
			/// </summary>
			/// <value>
			/// The system language code.
			/// </value>
			public string SystemLanguageCode {
				// Each read goes back to the platform subclass, so the current system language is
				// returned, not a snapshot.
				get { return this._nativeProvider.GetSystemLanguageCode(); }
			}
		}
	}
}
