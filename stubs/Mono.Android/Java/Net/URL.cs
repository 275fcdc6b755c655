// Stand-in for Mono.Android's java.net.URL.
using System;
using Android.Runtime;

namespace Java.Net
{
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public class URL : Java.Lang.Object
	{
		readonly string spec;
		public URL (string spec) { this.spec = spec; }
		protected URL (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override string ToString () => spec;
	}
}
