/*
 * Extension methods that let any MvxNavigatingObject ask the presenter to open or close the side
 * menu. They send a SideMenuPresentationHint through a view dispatcher resolved on each call. The
 * navigating object itself is never read, and each method returns the dispatcher's
 * ChangePresentation result.
 */
using System;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.Presentation
{
	public static class MvxNavigatingObjectExtensions
	{
		static IMvxViewDispatcher ViewDispatcher
		{
			get { 
				return Mvx.Resolve<IMvxViewDispatcher> (); 
			}
		}

		public static bool OpenSideMenu (this MvxNavigatingObject navigatingObject)
		{
            MvxTrace.Trace ("Request presentation change");
            return ViewDispatcher.ChangePresentation (new SideMenuPresentationHint (SideMenuStateRequest.Open, null));
		}

        /// <summary>
        /// The action travels inside the hint as StateChangedAction. Opening always passes null.
        /// </summary>
        public static bool CloseSideMenu(this MvxNavigatingObject navigatingObject, Action action)
        {
            MvxTrace.Trace("Request presentation change");
            return ViewDispatcher.ChangePresentation(new SideMenuPresentationHint(SideMenuStateRequest.Close, action));
        }
	}
}
