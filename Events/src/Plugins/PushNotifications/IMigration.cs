/*
 * An internal step that turns an old string form into a new one.
 */
namespace Events.Plugins.PushNotifications
{
    internal interface IMigration
    {
        string Apply(string old);
    }
}
