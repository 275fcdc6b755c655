/*
 * Starts update checks and resource prerendering, with events for the start and finish of network
 * activity and for a completed update.
 */
using System;

namespace Events.Services
{
	public interface IDataUpdateService
	{
        void CheckAndUpdate();
        void PrerenderResources();

        event EventHandler FinishNetworkActivity;
        event EventHandler StartNetworkActivity;
        event EventHandler<UpdateCompleteEventArgs> UpdateComplete;
	}
}
