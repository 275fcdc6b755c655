/*
 * Binds the Java class WrappingStyleHandler, whose one bound member is the WrappedHandler
 * property. Reads from C# call Java getWrappedHandler through JNI. A Java call to
 * getWrappedHandler on an object backed by a C# subclass comes back through the connector
 * GetGetWrappedHandlerHandler, named in the Register attribute, to n_GetWrappedHandler, which
 * reads the property. The method ID and the callback delegate are looked up once and kept in
 * static fields.
 */
using System;

using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers.Attributes {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers.attributes']/class[@name='WrappingStyleHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/attributes/WrappingStyleHandler", DoNotGenerateAcw=true)]
	public class WrappingStyleHandler : global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler {
		public virtual unsafe global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler WrappedHandler {
			[Register ("getWrappedHandler", "()Lnet/braremex/htmlspanner/handlers/StyledTextHandler;", "GetGetWrappedHandlerHandler")]
			get {
				if (id_getWrappedHandler == IntPtr.Zero)
					id_getWrappedHandler = JNIEnv.GetMethodID (class_ref, "getWrappedHandler", "()Lnet/braremex/htmlspanner/handlers/StyledTextHandler;");
				try {
					// When the object's exact type is WrappingStyleHandler, a virtual call lets
					// Java overrides run. For a C# subclass, the call is nonvirtual against
					// ThresholdClass, so a C# override that calls base reaches the Java
					// implementation instead of dispatching back into itself. TransferLocalRef
					// hands the returned local reference to the wrapper.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getWrappedHandler), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWrappedHandler", "()Lnet/braremex/htmlspanner/handlers/StyledTextHandler;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getWrappedHandler;
#pragma warning disable 0169
		/// <summary>
		/// Builds the JNI callback delegate on the first request and returns the same instance
		/// afterwards.
		/// </summary>
		static Delegate GetGetWrappedHandlerHandler ()
		{
			if (cb_getWrappedHandler == null)
				cb_getWrappedHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWrappedHandler);
			return cb_getWrappedHandler;
		}

		/// <summary>
		/// Finds the C# wrapper for the Java receiver without taking ownership of its reference. It
		/// then reads the possibly overridden property and returns a new local reference for Java.
		/// </summary>
		static IntPtr n_GetWrappedHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Handlers.Attributes.WrappingStyleHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.Attributes.WrappingStyleHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WrappedHandler);
		}
#pragma warning restore 0169

		static IntPtr id_getWrappedHandler;
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/attributes/WrappingStyleHandler", ref java_class_handle);
			}
		}

		static IntPtr id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_;

		protected WrappingStyleHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WrappingStyleHandler); }
		}
	}
}
