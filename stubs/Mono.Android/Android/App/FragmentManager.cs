// Stand-in for Mono.Android's Android.App.FragmentManager (framework fragments): the app uses the support
// library's fragments, so an activity's framework fragment manager stays empty.
using System;
using Android.Runtime;

namespace Android.App
{
	public enum PopBackStackFlags { None = 0, Inclusive = 1 }

	[Register ("android/app/FragmentManager", DoNotGenerateAcw = true)]
	public class FragmentManager : Java.Lang.Object
	{
		internal FragmentManager () { }
		protected FragmentManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int BackStackEntryCount => 0;
		public bool PopBackStackImmediate () => false;
		public bool PopBackStackImmediate (string name, [GeneratedEnum] PopBackStackFlags flags) => false;
		public void PopBackStack () { }
		public bool ExecutePendingTransactions () => false;
	}
}
