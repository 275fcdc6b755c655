/*
 * Numbers notification kinds with explicit values, so reordering the members won't change any
 * kind's integer.
 */
namespace Events.Android.Services.Notifications.Entities
{
    internal enum NotificationKind
    {
        Simple = 0,

        Favorites = 1,

        WhatsOn = 2,

        Web = 3
    }
}
