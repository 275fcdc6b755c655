/*
 * Opens the navigation drawer, or closes it with an accompanying action.
 */
using System;

namespace Events.Android.Presentation
{
	internal interface INavigationDrawerHolder
	{
		void OpenNavigationDrawer();

		void CloseNavigationDrawer (Action action);
	}
}
