/*
 * Binds the Java class HeaderHandler under StyledTextHandler. It exposes only the class reference
 * and threshold type that inherited bindings need for dispatch.
 */
using System;

using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='HeaderHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/HeaderHandler", DoNotGenerateAcw=true)]
	public class HeaderHandler : global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/HeaderHandler", ref java_class_handle);
			}
		}

		static IntPtr id_ctor_FF;

		/// <summary>
		/// This is the only constructor, so a HeaderHandler in C# always wraps a Java object that
		/// already exists.
		/// </summary>
		protected HeaderHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HeaderHandler); }
		}
	}
}
