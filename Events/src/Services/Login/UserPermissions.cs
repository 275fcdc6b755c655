/*
 * Two permission levels; Initial is 0, so it is the enum's default value.
 */
namespace Events.Services.Login {
    public enum UserPermissions
    {
        Initial = 0,
        Full = 1,
    }
}
