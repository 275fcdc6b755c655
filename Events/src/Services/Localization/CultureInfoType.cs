namespace Events.Services.Localization
{
	/// <summary>
	/// Selects whether the application or the system culture is wanted.
	/// </summary>
	public enum CultureInfoType
	{
        Application = 0,
        System = 1,

        /// <summary>
        /// The names the Android app uses: the app's texts, screens and data follow the
        /// application culture, server requests the system one.
        /// </summary>
        Database = Application,
        Ui = Application,
        UI = Application,
        Messages = Application,
        Api = System
	}
}
