/*
 * Creates a fragment view for a given type.
 */
using System;

namespace Events.Android.Views
{
	internal interface IViewFactory 
	{
		BaseFragmentView CreateFragment(Type type);
	}
}
