/*
 * Builds fragment views by type through the MvvmCross IoC container.
 */
using MvvmCross.Platform;

namespace Events.Android.Views
{
	public class FragmentFactory : IViewFactory
	{
		BaseFragmentView IViewFactory.CreateFragment(System.Type type)
		{
			return (BaseFragmentView) Mvx.IocConstruct (type);
		}
	}
}
