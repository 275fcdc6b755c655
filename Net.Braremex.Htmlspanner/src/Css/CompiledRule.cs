/*
 * Managed peer of a Java class that can only be built around an existing Java reference.
 * ThresholdClass and ThresholdType tell the runtime which class to use for calls.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Css {

	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.css']/class[@name='CompiledRule']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/css/CompiledRule", DoNotGenerateAcw=true)]
	public partial class CompiledRule : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			// FindClass looks up the class once and caches its handle in java_class_handle.
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/css/CompiledRule", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CompiledRule); }
		}

		protected CompiledRule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
