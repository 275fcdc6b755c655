/*
 * Gives .NET a typed wrapper for Java com/telmeria/Faq objects; it only locates the class and
 * wraps instances that already exist.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria']/class[@name='Faq']"
	[global::Android.Runtime.Register ("com/telmeria/Faq", DoNotGenerateAcw=true)]
	public partial class Faq : global::Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The class handle is looked up once through the ref field, then reused.
				return JNIEnv.FindClass ("com/telmeria/Faq", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Faq); }
		}

		protected Faq (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
