/*
 * Gives internal code the system language code as a string.
 */
namespace Events.Services.Localization
{
    internal interface ISystemLanguageAware
    {
        string SystemLanguageCode { get; }
    }
}
