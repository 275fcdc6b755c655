/*
 * Networking login actions; Undefined is 0, so it is the default value.
 */
namespace Events.ViewModels
{
    public enum NetworkingLoginAction
    {
        Undefined,
        Start,
        Autologin,
        MeetingStatus
    }

}
