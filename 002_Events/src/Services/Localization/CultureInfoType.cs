namespace Events.Services.Localization
{
	/// <summary>
	/// Selects whether the application or the system culture is wanted.
	/// </summary>
	public enum CultureInfoType
	{
        Application = 0,
        System = 1
	}
}
