/*
 * Binds the Java class SearchAdapter, an ArrayAdapter subclass, to this C# type, resolving its
 * class handle on demand and reporting it as the threshold class and type.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria.Customadapters
{
	[Register ("com/telmeria/customadapters/SearchAdapter", DoNotGenerateAcw=true)]
	public partial class SearchAdapter : Android.Widget.ArrayAdapter
	{
		// MCW type is missing these constructors!
		protected SearchAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		static IntPtr id_ctor_Landroid_content_Context_ILjava_util_List_;

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// java_class_handle is passed by ref so the found class handle is kept for later
				// calls.
				return JNIEnv.FindClass ("com/telmeria/customadapters/SearchAdapter", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (SearchAdapter); }
		}
	}
}
