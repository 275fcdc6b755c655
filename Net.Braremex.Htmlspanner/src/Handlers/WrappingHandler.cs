/*
 * Exposes the Java WrappingHandler, a TagNodeHandler subclass. Its one wrapped member, the
 * protected WrappedHandler property, reads Java getWrappedHandler and returns the result as a
 * managed TagNodeHandler, using virtual or nonvirtual dispatch depending on whether the runtime
 * type is exactly WrappingHandler.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='WrappingHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/WrappingHandler", DoNotGenerateAcw=true)]
	public class WrappingHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler {
		/// <summary>
		/// Caches the Java class reference once class_ref first resolves it. The new modifier keeps
		/// it separate from the base class's field.
		/// </summary>
		internal static new IntPtr java_class_handle;

		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/WrappingHandler", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WrappingHandler); }
		}

#pragma warning disable 0169
		static Delegate GetGetWrappedHandlerHandler ()
		{
			if (cb_getWrappedHandler == null)
				cb_getWrappedHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWrappedHandler);
			return cb_getWrappedHandler;
		}

		/// <summary>
		/// Java calls this to read the wrapped handler from a managed subclass. ToLocalJniHandle
		/// turns the returned wrapper into a local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetWrappedHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Handlers.WrappingHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.WrappingHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WrappedHandler);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='WrappingHandler']/method[@name='getWrappedHandler' and count(parameter)=0]"
		protected virtual unsafe global::Net.Braremex.Htmlspanner.TagNodeHandler WrappedHandler {
			[Register ("getWrappedHandler", "()Lnet/braremex/htmlspanner/TagNodeHandler;", "GetGetWrappedHandlerHandler")]
			get {
				if (id_getWrappedHandler == IntPtr.Zero)
					id_getWrappedHandler = JNIEnv.GetMethodID (class_ref, "getWrappedHandler", "()Lnet/braremex/htmlspanner/TagNodeHandler;");
				try {

					// Each read wraps the returned Java object with TransferLocalRef, so the
					// managed wrapper owns the local reference returned by the call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (JNIEnv.CallObjectMethod  (Handle, id_getWrappedHandler), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWrappedHandler", "()Lnet/braremex/htmlspanner/TagNodeHandler;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getWrappedHandler;
		static IntPtr id_getWrappedHandler;

		/// <summary>
		/// The only constructor wraps an existing Java reference, so managed code cannot create a
		/// WrappingHandler directly.
		/// </summary>
		protected WrappingHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		static IntPtr id_ctor_Lnet_braremex_htmlspanner_TagNodeHandler_;
	}
}
