/*
 * Connects a Java Android view, a RelativeLayout that also listens for clicks, to .NET code in
 * both directions. Each public method looks up its Java method ID once, caches it in a static
 * field, and calls into the Java object behind Handle. Each static n_ method lets Java call a
 * managed override; the Get…Handler method named in its Register attribute builds that callback
 * delegate lazily. The nested interface and its invoker wrap a Java callback object that provides
 * selectImage and sendScreenshotResult. String arguments become Java local references, which are
 * freed in finally blocks.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Com.Telmeria.View
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.view']/class[@name='ScreenshotPreviewView']"
	[global::Android.Runtime.Register ("com/telmeria/view/ScreenshotPreviewView", DoNotGenerateAcw=true)]
	public partial class ScreenshotPreviewView : global::Android.Widget.RelativeLayout, global::Android.Views.View.IOnClickListener {
		/// <summary>
		/// Cache of the Java class reference; class_ref passes it by ref so FindClass can fill it
		/// on first use and reuse it after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/view/ScreenshotPreviewView", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are compared with the runtime type in each method to
		/// pick between a virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScreenshotPreviewView); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer states whether this wrapper takes ownership of
		/// the passed reference.
		/// </summary>
		protected ScreenshotPreviewView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		

		static IntPtr id_ctor_Landroid_content_Context_;



		/// <summary>
		/// Delegate for Java-to-managed onClick calls, kept here once
		/// GetOnClick_Landroid_view_View_Handler has built it.
		/// </summary>
		static Delegate cb_onClick_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on OnClick names this method, so the runtime calls it to get the
		/// callback for Java's onClick.
		/// </summary>
		static Delegate GetOnClick_Landroid_view_View_Handler ()
		{
			if (cb_onClick_Landroid_view_View_ == null)
				cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClick_Landroid_view_View_);
			return cb_onClick_Landroid_view_View_;
		}

		/// <summary>
		/// Looks up the managed wrappers for the receiver and the clicked view without taking
		/// ownership of either handle, then calls the virtual OnClick so that a managed subclass
		/// override runs.
		/// </summary>
		static void n_OnClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.View.ScreenshotPreviewView __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.ScreenshotPreviewView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnClick (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first OnClick call looks the ID up; later calls reuse it.
		/// </summary>
		static IntPtr id_onClick_Landroid_view_View_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.view']/class[@name='ScreenshotPreviewView']/method[@name='onClick']"
		[Register ("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
		public virtual unsafe void OnClick (global::Android.Views.View p0)
		{
			if (id_onClick_Landroid_view_View_ == IntPtr.Zero)
				id_onClick_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onClick", "(Landroid/view/View;)V");
			try {
				// When the instance is exactly this type, a normal virtual call is made. For a
				// managed subclass, the call is nonvirtual on ThresholdClass, so it runs this
				// class's Java implementation rather than dispatching back to the subclass's
				// managed override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onClick_Landroid_view_View_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onClick", "(Landroid/view/View;)V"), new JValue (p0));
			} finally {
			}
		}


		/// <summary>
		/// Callback delegate for Java calls to setScreenshotPreview, filled by the handler below.
		/// </summary>
		static Delegate cb_setScreenshotPreview_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetScreenshotPreview_Ljava_lang_String_Handler ()
		{
			if (cb_setScreenshotPreview_Ljava_lang_String_ == null)
				cb_setScreenshotPreview_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScreenshotPreview_Ljava_lang_String_);
			return cb_setScreenshotPreview_Ljava_lang_String_;
		}

		static void n_SetScreenshotPreview_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the Java references owned by the caller; only managed wrappers
			// are looked up.
			global::Com.Telmeria.View.ScreenshotPreviewView __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.ScreenshotPreviewView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetScreenshotPreview (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setScreenshotPreview taking one Java String and returning void.
		/// </summary>
		static IntPtr id_setScreenshotPreview_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.view']/class[@name='ScreenshotPreviewView']/method[@name='setScreenshotPreview']"
		[Register ("setScreenshotPreview", "(Ljava/lang/String;)V", "GetSetScreenshotPreview_Ljava_lang_String_Handler")]
		public virtual unsafe void SetScreenshotPreview (string p0)
		{
			if (id_setScreenshotPreview_Ljava_lang_String_ == IntPtr.Zero)
				id_setScreenshotPreview_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setScreenshotPreview", "(Ljava/lang/String;)V");
			// NewString creates a Java local reference for the argument; the finally block frees
			// it whether or not the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setScreenshotPreview_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScreenshotPreview", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}


		/// <summary>
		/// Callback delegate for Java calls to setScreenshotPreviewInterface.
		/// </summary>
		static Delegate cb_setScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_;
#pragma warning disable 0169
		static Delegate GetSetScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_Handler ()
		{
			if (cb_setScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_ == null)
				cb_setScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_);
			return cb_setScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_;
		}

		static void n_SetScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.View.ScreenshotPreviewView __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.ScreenshotPreviewView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java callback object is wrapped as IScreenshotPreviewInterface; for a plain Java
			// implementation this yields an IScreenshotPreviewInterfaceInvoker.
			global::Com.Telmeria.View.ScreenshotPreviewView.IScreenshotPreviewInterface p0 = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.ScreenshotPreviewView.IScreenshotPreviewInterface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetScreenshotPreviewInterface (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the setter that takes the nested Java callback interface.
		/// </summary>
		static IntPtr id_setScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.view']/class[@name='ScreenshotPreviewView']/method[@name='setScreenshotPreviewInterface']"
		[Register ("setScreenshotPreviewInterface", "(Lcom/telmeria/view/ScreenshotPreviewView$ScreenshotPreviewInterface;)V", "GetSetScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_Handler")]
		public virtual unsafe void SetScreenshotPreviewInterface (global::Com.Telmeria.View.ScreenshotPreviewView.IScreenshotPreviewInterface p0)
		{
			if (id_setScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_ == IntPtr.Zero)
				id_setScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_ = JNIEnv.GetMethodID (class_ref, "setScreenshotPreviewInterface", "(Lcom/telmeria/view/ScreenshotPreviewView$ScreenshotPreviewInterface;)V");
			try {
				// Same virtual-or-nonvirtual choice as OnClick; the wrapper object is passed
				// straight through as a JValue, with no local reference to free.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setScreenshotPreviewInterface_Lcom_telmeria_view_ScreenshotPreviewView_ScreenshotPreviewInterface_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScreenshotPreviewInterface", "(Lcom/telmeria/view/ScreenshotPreviewView$ScreenshotPreviewInterface;)V"), new JValue (p0));
			} finally {
			}
		}


		/// <summary>
		/// Callback delegate for setSendButtonText, whose only argument is an int.
		/// </summary>
		static Delegate cb_setSendButtonText_I;
#pragma warning disable 0169
		static Delegate GetSetSendButtonText_IHandler ()
		{
			if (cb_setSendButtonText_I == null)
				cb_setSendButtonText_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSendButtonText_I);
			return cb_setSendButtonText_I;
		}

		/// <summary>
		/// The int arrives by value, so only the receiver needs a lookup.
		/// </summary>
		static void n_SetSendButtonText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Telmeria.View.ScreenshotPreviewView __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.ScreenshotPreviewView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSendButtonText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setSendButtonText with JNI signature (I)V.
		/// </summary>
		static IntPtr id_setSendButtonText_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.view']/class[@name='ScreenshotPreviewView']/method[@name='setSendButtonText']"
		[Register ("setSendButtonText", "(I)V", "GetSetSendButtonText_IHandler")]
		public virtual unsafe void SetSendButtonText (int p0)
		{
			if (id_setSendButtonText_I == IntPtr.Zero)
				id_setSendButtonText_I = JNIEnv.GetMethodID (class_ref, "setSendButtonText", "(I)V");
			try {
				// Passes the int unchanged to Java, using the same dispatch choice as the other
				// methods.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSendButtonText_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSendButtonText", "(I)V"), new JValue (p0));
			} finally {
			}
		}


		#region Interfaces

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.telmeria.view']/class[@name='ScreenshotPreviewView']/interface[@name='ScreenshotPreviewView.ScreenshotPreviewInterface']"
		[Register ("com/telmeria/view/ScreenshotPreviewView$ScreenshotPreviewInterface", "", "Com.Telmeria.View.ScreenshotPreviewView/IScreenshotPreviewInterfaceInvoker")]
		public interface IScreenshotPreviewInterface : IJavaObject, IDisposable {

			/// <summary>
			/// Points at the handler on the invoker type in the Telmeria.Android assembly, so Java
			/// calls to selectImage on a managed implementation are routed through n_SelectImage.
			/// </summary>
			[Register ("selectImage", "()V", "GetSelectImageHandler:Com.Telmeria.View.ScreenshotPreviewView/IScreenshotPreviewInterfaceInvoker, Telmeria.Android")]
			void SelectImage ();

			/// <summary>
			/// Routes Java sendScreenshotResult calls through the invoker's string handler.
			/// </summary>
			[Register ("sendScreenshotResult", "(Ljava/lang/String;)V", "GetSendScreenshotResult_Ljava_lang_String_Handler:Com.Telmeria.View.ScreenshotPreviewView/IScreenshotPreviewInterfaceInvoker, Telmeria.Android")]
			void SendScreenshotResult (string p0);

		}

		[global::Android.Runtime.Register ("com/telmeria/view/ScreenshotPreviewView$ScreenshotPreviewInterface", DoNotGenerateAcw=true)]
		internal partial class IScreenshotPreviewInterfaceInvoker : global::Java.Lang.Object, IScreenshotPreviewInterface {

			/// <summary>
			/// Per-instance global reference to the actual Java class of the wrapped object, unlike
			/// the outer class's static class handle.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed object registered for the handle, ownership set by transfer.
			/// </summary>
			public static IScreenshotPreviewInterface GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IScreenshotPreviewInterface> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle that does not implement the Java
			/// interface throws InvalidCastException naming its real class before any wrapper
			/// exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.telmeria.view.ScreenshotPreviewView.ScreenshotPreviewInterface"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference and zeroes it, so a second Dispose does not delete
			/// it again, then lets the base release the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Method IDs are looked up on the object's concrete class, not on the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IScreenshotPreviewInterfaceInvoker); }
			}

			/// <summary>
			/// GetObjectClass returns a local reference that is only valid for the current native
			/// call, so it is promoted to a global reference kept until Dispose, and the local one
			/// is deleted at once.
			/// </summary>
			public IScreenshotPreviewInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Class of the Java interface, loaded once per process; Validate uses it only for the
			/// instance check.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/telmeria/view/ScreenshotPreviewView$ScreenshotPreviewInterface");

			
			/// <summary>
			/// Callback delegate for Java calls to selectImage on a managed implementation.
			/// </summary>
			static Delegate cb_selectImage;
#pragma warning disable 0169
			static Delegate GetSelectImageHandler ()
			{
				if (cb_selectImage == null)
					cb_selectImage = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SelectImage);
				return cb_selectImage;
			}

			/// <summary>
			/// Takes no arguments; it resolves the managed implementation and calls its
			/// SelectImage.
			/// </summary>
			static void n_SelectImage (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Telmeria.View.ScreenshotPreviewView.IScreenshotPreviewInterface __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.ScreenshotPreviewView.IScreenshotPreviewInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SelectImage ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance rather than static because it is resolved against this object's own
			/// class_ref.
			/// </summary>
			IntPtr id_selectImage;
			public void SelectImage ()
			{
				if (id_selectImage == IntPtr.Zero)
					id_selectImage = JNIEnv.GetMethodID (class_ref, "selectImage", "()V");
				// Always a virtual call; the invoker only wraps Java objects, so it makes no
				// threshold check.
				JNIEnv.CallVoidMethod (Handle, id_selectImage);
			}

			/// <summary>
			/// Callback delegate for Java calls to sendScreenshotResult.
			/// </summary>
			static Delegate cb_sendScreenshotResult_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSendScreenshotResult_Ljava_lang_String_Handler ()
			{
				if (cb_sendScreenshotResult_Ljava_lang_String_ == null)
					cb_sendScreenshotResult_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendScreenshotResult_Ljava_lang_String_);
				return cb_sendScreenshotResult_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java string and passes it to the managed implementation, leaving the
			/// original reference with the caller.
			/// </summary>
			static void n_SendScreenshotResult_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Telmeria.View.ScreenshotPreviewView.IScreenshotPreviewInterface __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.ScreenshotPreviewView.IScreenshotPreviewInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SendScreenshotResult (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached on first call, per wrapped object.
			/// </summary>
			IntPtr id_sendScreenshotResult_Ljava_lang_String_;
			public void SendScreenshotResult (string p0)
			{
				if (id_sendScreenshotResult_Ljava_lang_String_ == IntPtr.Zero)
					id_sendScreenshotResult_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendScreenshotResult", "(Ljava/lang/String;)V");
				// Same local-reference pattern as SetScreenshotPreview: it is created here and
				// freed in finally even if Java throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JNIEnv.CallVoidMethod (Handle, id_sendScreenshotResult_Ljava_lang_String_, new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
		#endregion
	}
}
