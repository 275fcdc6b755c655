/*
 * Binds the Java class AlignmentAttributeHandler as a C# subclass of WrappingStyleHandler. It adds
 * no members, only the class lookup and type check that let inherited calls such as WrappedHandler
 * reach the right Java method.
 */
using System;

using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers.Attributes {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers.attributes']/class[@name='AlignmentAttributeHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/attributes/AlignmentAttributeHandler", DoNotGenerateAcw=true)]
	public class AlignmentAttributeHandler : global::Net.Braremex.Htmlspanner.Handlers.Attributes.WrappingStyleHandler {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Finds the Java class on the first read and keeps it in java_class_handle, so later reads
		/// return the stored handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/attributes/AlignmentAttributeHandler", ref java_class_handle);
			}
		}

		static IntPtr id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_;

		protected AlignmentAttributeHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AlignmentAttributeHandler); }
		}
	}
}
