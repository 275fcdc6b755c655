/*
 * Lets managed code call a Java object that implements com/telmeria/storage/FaqDAO when no managed
 * class stands behind it. The constructor checks the object's type, then pins its runtime class
 * with a global reference that Dispose later releases. Each method looks up its method ID against
 * that class on first use and calls it virtually on Handle, marshalling strings, Faq objects and
 * lists at the boundary. The static n_ callbacks and handler factories serve the opposite
 * direction, routing Java calls to a managed IFaqDAO implementation.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Telmeria.Storage {
	[global::Android.Runtime.RegisterAttribute ("com/telmeria/storage/FaqDAO", DoNotGenerateAcw=true)]
	internal partial class IFaqDAOInvoker : global::Java.Lang.Object, global::Com.Telmeria.Storage.IFaqDAO {

		/// <summary>
		/// Interface class looked up once when the type is initialised. It is used only by
		/// Validate, to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/telmeria/storage/FaqDAO");
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, owned by this instance and
		/// released in Dispose. The method IDs below are resolved against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object for a Java handle, typed as IFaqDAO. The transfer argument
		/// says who owns the incoming reference.
		/// </summary>
		public static IFaqDAO GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IFaqDAO> (handle, transfer);
		}

		/// <summary>
		/// Validate runs as the base-constructor argument, so a handle of the wrong Java type
		/// throws before the base constructor receives it.
		/// </summary>
		public IFaqDAOInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, valid only within the current native call.
			// It is promoted to a global reference for the lifetime of this object, and the local
			// one is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// When the handle is not a FaqDAO instance, this throws InvalidCastException naming
			// the object's actual Java class. Otherwise the handle passes through unchanged.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.telmeria.storage.FaqDAO"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing class_ref after the delete keeps a second Dispose from deleting the same
			// global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The threshold is the object's own runtime class; every call below is a plain virtual
		/// call on it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFaqDAOInvoker); }
		}

		static Delegate cb_addFaq_Lcom_telmeria_Faq_;
#pragma warning disable 0169
		static Delegate GetAddFaq_Lcom_telmeria_Faq_Handler ()
		{
			if (cb_addFaq_Lcom_telmeria_Faq_ == null)
				cb_addFaq_Lcom_telmeria_Faq_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddFaq_Lcom_telmeria_Faq_);
			return cb_addFaq_Lcom_telmeria_Faq_;
		}

		/// <summary>
		/// Java-to-managed entry for addFaq on a managed IFaqDAO. It resolves the target and the
		/// argument without taking their references, then calls the interface method.
		/// </summary>
		static void n_AddFaq_Lcom_telmeria_Faq_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.IFaqDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Com.Telmeria.Faq> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddFaq (p0);
		}
#pragma warning restore 0169

		static Delegate cb_getFaq_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFaq_Ljava_lang_String_Handler ()
		{
			if (cb_getFaq_Ljava_lang_String_ == null)
				cb_getFaq_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFaq_Ljava_lang_String_);
			return cb_getFaq_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns the managed Faq to Java as a new local reference, which the Java caller owns.
		/// </summary>
		static IntPtr n_GetFaq_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.IFaqDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFaq (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_getFaqsDataForSection_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFaqsDataForSection_Ljava_lang_String_Handler ()
		{
			if (cb_getFaqsDataForSection_Ljava_lang_String_ == null)
				cb_getFaqsDataForSection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFaqsDataForSection_Ljava_lang_String_);
			return cb_getFaqsDataForSection_Ljava_lang_String_;
		}

		/// <summary>
		/// The IList result of the managed implementation is converted into a Java list local
		/// reference for the caller.
		/// </summary>
		static IntPtr n_GetFaqsDataForSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.IFaqDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JavaList<global::Com.Telmeria.Faq>.ToLocalJniHandle (__this.GetFaqsDataForSection (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_getFaqsForSection_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFaqsForSection_Ljava_lang_String_Handler ()
		{
			if (cb_getFaqsForSection_Ljava_lang_String_ == null)
				cb_getFaqsForSection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFaqsForSection_Ljava_lang_String_);
			return cb_getFaqsForSection_Ljava_lang_String_;
		}

		static IntPtr n_GetFaqsForSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.IFaqDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JavaList<global::Com.Telmeria.Faq>.ToLocalJniHandle (__this.GetFaqsForSection (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_;
#pragma warning disable 0169
		static Delegate GetSetIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_Handler ()
		{
			if (cb_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ == null)
				cb_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_SetIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_);
			return cb_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_;
		}

		/// <summary>
		/// The Boolean argument stays a Java.Lang.Boolean wrapper, and the int from SetIsHelpful is
		/// returned to Java as is.
		/// </summary>
		static int n_SetIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.IFaqDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetIsHelpful (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// These method IDs are per instance rather than static because class_ref is each wrapped
		/// object's own class. Each ID is filled on first call.
		/// </summary>
		IntPtr id_addFaq_Lcom_telmeria_Faq_;
		IntPtr id_getFaq_Ljava_lang_String_;
		IntPtr id_getFaqsDataForSection_Ljava_lang_String_;
		IntPtr id_getFaqsForSection_Ljava_lang_String_;
		IntPtr id_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_;

		public unsafe void AddFaq (global::Com.Telmeria.Faq p0)
		{
			if (id_addFaq_Lcom_telmeria_Faq_ == IntPtr.Zero)
				id_addFaq_Lcom_telmeria_Faq_ = JNIEnv.GetMethodID (class_ref, "addFaq", "(Lcom/telmeria/Faq;)V");
			// There is no threshold branch here: the call always dispatches virtually to the Java
			// implementation.
			JNIEnv.CallVoidMethod (Handle, id_addFaq_Lcom_telmeria_Faq_, new JValue (p0));
		}

		public unsafe global::Com.Telmeria.Faq GetFaq (string p0)
		{
			if (id_getFaq_Ljava_lang_String_ == IntPtr.Zero)
				id_getFaq_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFaq", "(Ljava/lang/String;)Lcom/telmeria/Faq;");
			// The temporary Java string is deleted in finally, including when the call throws. The
			// returned Faq local reference is handed over to the managed wrapper.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Faq> (JNIEnv.CallObjectMethod (Handle, id_getFaq_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public unsafe global::System.Collections.Generic.IList<global::Com.Telmeria.Faq> GetFaqsDataForSection (string p0)
		{
			if (id_getFaqsDataForSection_Ljava_lang_String_ == IntPtr.Zero)
				id_getFaqsDataForSection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFaqsDataForSection", "(Ljava/lang/String;)Ljava/util/List;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The returned java.util.List is wrapped as a JavaList that owns the reference.
				return JavaList<global::Com.Telmeria.Faq>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getFaqsDataForSection_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public unsafe global::System.Collections.Generic.IList<global::Com.Telmeria.Faq> GetFaqsForSection (string p0)
		{
			if (id_getFaqsForSection_Ljava_lang_String_ == IntPtr.Zero)
				id_getFaqsForSection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFaqsForSection", "(Ljava/lang/String;)Ljava/util/List;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				return JavaList<global::Com.Telmeria.Faq>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getFaqsForSection_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public unsafe int SetIsHelpful (string p0, global::Java.Lang.Boolean p1)
		{
			if (id_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setIsHelpful", "(Ljava/lang/String;Ljava/lang/Boolean;)I");
			// Only the string needs a temporary local reference; p1 is passed as its existing Java
			// object.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				return JNIEnv.CallIntMethod (Handle, id_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_, new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
