/*
 * Declares a single request to close the running application.
 */
namespace Events.DataBindings
{
	public interface IApplicationCloser
	{
		void RequestClose ();
	}
}
