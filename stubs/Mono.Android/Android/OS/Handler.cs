// Stand-in for Mono.Android's Android.OS.Handler: a blank placeholder that only carries a Java handle.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public class Handler : Java.Lang.Object
	{
		public Handler () { }
		protected Handler (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
