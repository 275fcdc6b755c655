/*
 * Dispatches an incoming push message to the code that handles it.
 */
namespace Events.Android.Services.PushNotifications
{
	internal interface IMessageRouter
	{
		void Route(IPushMessage message);
	}
}
