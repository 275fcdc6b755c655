/*
 * The build configuration that IAppSettings.Build reports: Debug or Release.
 */
namespace Events.AppSettings.Configuration
{
    public enum BuildConfiguration
    {
        Debug,
        Release,
    }
}
