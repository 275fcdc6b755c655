// Stand-in for MvvmCross 4's fragment attribute (MvvmCross.Droid.Shared.Attributes): which host activity's view
// model a fragment is shown in, in which container, and whether it goes on the back stack.
using System;

namespace MvvmCross.Droid.Shared.Attributes
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class MvxFragmentAttribute : Attribute
	{
		public MvxFragmentAttribute(Type parentActivityViewModelType, int fragmentContentId, bool addToBackStack = false, bool isCacheableFragment = true)
		{
			ParentActivityViewModelType = parentActivityViewModelType;
			FragmentContentId = fragmentContentId;
			AddToBackStack = addToBackStack;
			IsCacheableFragment = isCacheableFragment;
		}

		public Type ParentActivityViewModelType { get; private set; }
		public int FragmentContentId { get; private set; }
		public bool AddToBackStack { get; set; }
		public bool IsCacheableFragment { get; set; }
	}
}
