// Stand-in for Mono.Android's Android.Database.DataSetObserver: told when an adapter's data changes.
using System;
using Android.Runtime;

namespace Android.Database
{
	[Register ("android/database/DataSetObserver", DoNotGenerateAcw = true)]
	public abstract class DataSetObserver : Java.Lang.Object
	{
		protected DataSetObserver () { }
		protected DataSetObserver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual void OnChanged () { }
		public virtual void OnInvalidated () { }
	}
}
