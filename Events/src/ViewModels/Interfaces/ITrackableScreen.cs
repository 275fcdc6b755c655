/*
 * Declares a named screen whose tracking can be started and finished.
 */
using System;

namespace Events.ViewModels.Interfaces
{
	public interface ITrackableScreen
	{
		String ScreenName{ get; }

		void StartTracking();

		void FinishTracking();
	}
}
