/*
 * A network activity indicator that is switched on and off.
 */
namespace Events.Services
{
	public interface INetworkIndicator
	{
        void Start();
        void Stop();
	}
}
