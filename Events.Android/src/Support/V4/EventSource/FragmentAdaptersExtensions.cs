using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Shared.Fragments.EventSource;

namespace Events.Android.Support.V4.EventSource
{
	public static class FragmentAdaptersExtensions
	{
		/// <summary>
		/// A support fragment view gets the binding adapter: its view model on create, its binding context when its
		/// view is made.
		/// </summary>
		public static void AddSupportEventListeners(this IMvxEventSourceFragment fragment)
		{
			if (fragment is IMvxFragmentView)
			{
				new BindingFragmentAdapter(fragment);
			}
		}
	}
}
