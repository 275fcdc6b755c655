/*
 * Binds the Java class StyleAttributeHandler as another WrappingStyleHandler subclass with no
 * added members. Instances reach C# only by wrapping Java objects through the protected
 * constructor.
 */
using System;

using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers.Attributes {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers.attributes']/class[@name='StyleAttributeHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/attributes/StyleAttributeHandler", DoNotGenerateAcw=true)]
	public class StyleAttributeHandler : global::Net.Braremex.Htmlspanner.Handlers.Attributes.WrappingStyleHandler {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/attributes/StyleAttributeHandler", ref java_class_handle);
			}
		}

		static IntPtr id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_;

		protected StyleAttributeHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Inherited bindings compare this with the runtime type. A C# subclass of
		/// StyleAttributeHandler makes them call the Java method nonvirtually on ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (StyleAttributeHandler); }
		}
	}
}
