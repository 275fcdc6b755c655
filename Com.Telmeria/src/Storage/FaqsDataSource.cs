/*
 * Exposes the Java class com/telmeria/storage/FaqsDataSource to managed code as a peer object
 * whose Handle refers to a Java instance. Each public method turns its arguments into JNI values,
 * looks up and caches the Java method ID on first use, and invokes it on Handle. Any object or
 * list that comes back is wrapped as a managed type. Each Java method also has a static n_
 * callback and a handler factory named in its Register attribute, so calls made from Java can
 * reach a managed subclass's override. The class handle and all method IDs are static, so every
 * instance shares one lookup.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Telmeria.Storage {
	[global::Android.Runtime.RegisterAttribute ("com/telmeria/storage/FaqsDataSource", DoNotGenerateAcw=true)]
	public partial class FaqsDataSource : global::Java.Lang.Object, global::Com.Telmeria.Storage.IFaqDAO {
		/// <summary>
		/// Cached JNI handle for the Java class. FindClass fills it through the ref argument on the
		/// first read of class_ref and reuses it after that.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/storage/FaqsDataSource", ref java_class_handle);
			}
		}
		/// <summary>
		/// ThresholdClass and ThresholdType mark the point where the Java body stops being
		/// overridable. Each method compares GetType() with ThresholdType. For a managed subclass,
		/// the method calls this class's Java method nonvirtually on ThresholdClass, so a base call
		/// from an override does not dispatch back into that override and recurse.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override global::System.Type ThresholdType {
			get { return typeof (FaqsDataSource); }
		}
		/// <summary>
		/// Wraps an existing Java object. The transfer argument says whether this peer takes over
		/// the incoming JNI reference or leaves it with the caller.
		/// </summary>
		protected FaqsDataSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up the first time an exact
		/// FaqsDataSource is constructed and shared by later constructions.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/constructor[@name='FaqsDataSource' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public FaqsDataSource ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already bound to this peer, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;
			try {
				// For a managed subclass the Java object must be of the subclass's own Java type.
				// So the instance is started from the managed type rather than from class_ref, and
				// FinishCreateInstance then runs its ()V constructor.
				if (GetType () != typeof (FaqsDataSource)) {
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// For an exact FaqsDataSource the object is built through the cached constructor
				// ID. TransferLocalRef makes this peer the owner of the new local reference.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate that Java uses for addFaq when the object is backed by a managed
		/// subclass. It is built once and then returned on every later request.
		/// </summary>
		static Delegate cb_addFaq_Lcom_telmeria_Faq_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AddFaq names this factory. The runtime asks it for the
		/// callback when it binds the Java method to managed code.
		/// </summary>
		static Delegate GetAddFaq_Lcom_telmeria_Faq_Handler ()
		{
			if (cb_addFaq_Lcom_telmeria_Faq_ == null)
				cb_addFaq_Lcom_telmeria_Faq_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddFaq_Lcom_telmeria_Faq_);
			return cb_addFaq_Lcom_telmeria_Faq_;
		}

		/// <summary>
		/// Resolves the managed peer for native__this and the Faq argument without taking either
		/// reference, since the Java caller still owns them. It then calls the virtual AddFaq so
		/// that an override runs.
		/// </summary>
		static void n_AddFaq_Lcom_telmeria_Faq_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.FaqsDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Com.Telmeria.Faq> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddFaq (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0649
		static IntPtr id_addFaq_Lcom_telmeria_Faq_;
		static IntPtr id_addFaqsUnsafe_Landroid_database_sqlite_SQLiteDatabase_Ljava_lang_String_Lorg_json_JSONArray_;
#pragma warning restore 0649
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/method[@name='addFaq' and count(parameter)=1 and parameter[1][@type='com.telmeria.Faq']]"
		[global::Android.Runtime.RegisterAttribute ("addFaq", "(Lcom/telmeria/Faq;)V", "GetAddFaq_Lcom_telmeria_Faq_Handler")]
		public virtual unsafe void AddFaq (global::Com.Telmeria.Faq p0)
		{
			// The method ID is looked up on the first call and cached for all instances.
			if (id_addFaq_Lcom_telmeria_Faq_ == IntPtr.Zero)
				id_addFaq_Lcom_telmeria_Faq_ = JNIEnv.GetMethodID (class_ref, "addFaq", "(Lcom/telmeria/Faq;)V");
			try {
				// When the runtime type is exactly this class, a normal virtual call is enough.
				// For a subclass the call is made nonvirtually against ThresholdClass; that branch
				// looks the method ID up again on every call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addFaq_Lcom_telmeria_Faq_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addFaq", "(Lcom/telmeria/Faq;)V"), new JValue (p0));
			} finally {
			}
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Java's close on a managed subclass lands here and is forwarded to the virtual Close.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.FaqsDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/method[@name='close' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				// Same threshold choice as AddFaq: virtual for an exact FaqsDataSource, nonvirtual
				// for a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		static Delegate cb_getFaq_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFaq_Ljava_lang_String_Handler ()
		{
			if (cb_getFaq_Ljava_lang_String_ == null)
				cb_getFaq_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFaq_Ljava_lang_String_);
			return cb_getFaq_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a managed string and calls the virtual GetFaq. The Faq
		/// result goes back to Java as a new local reference, which the Java caller then owns.
		/// </summary>
		static IntPtr n_GetFaq_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.FaqsDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFaq (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getFaq_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/method[@name='getFaq' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("getFaq", "(Ljava/lang/String;)Lcom/telmeria/Faq;", "GetGetFaq_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Telmeria.Faq GetFaq (string p0)
		{
			if (id_getFaq_Ljava_lang_String_ == IntPtr.Zero)
				id_getFaq_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFaq", "(Ljava/lang/String;)Lcom/telmeria/Faq;");
			// The argument is copied into a new Java string whose local reference this method
			// owns. The finally block deletes it whether the call returns or throws, so repeated
			// calls do not pile up local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The returned Faq is a fresh local reference. TransferLocalRef lets the managed
				// wrapper take it over, so the caller receives a wrapper and the reference is not
				// left behind.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Faq> (JNIEnv.CallObjectMethod  (Handle, id_getFaq_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Faq> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFaq", "(Ljava/lang/String;)Lcom/telmeria/Faq;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getFaqsDataForSection_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFaqsDataForSection_Ljava_lang_String_Handler ()
		{
			if (cb_getFaqsDataForSection_Ljava_lang_String_ == null)
				cb_getFaqsDataForSection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFaqsDataForSection_Ljava_lang_String_);
			return cb_getFaqsDataForSection_Ljava_lang_String_;
		}

		/// <summary>
		/// The managed IList from the override is turned into a java.util.List handle returned to
		/// the Java caller as a local reference.
		/// </summary>
		static IntPtr n_GetFaqsDataForSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.FaqsDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JavaList<global::Com.Telmeria.Faq>.ToLocalJniHandle (__this.GetFaqsDataForSection (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getFaqsDataForSection_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/method[@name='getFaqsDataForSection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("getFaqsDataForSection", "(Ljava/lang/String;)Ljava/util/List;", "GetGetFaqsDataForSection_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Telmeria.Faq> GetFaqsDataForSection (string p0)
		{
			if (id_getFaqsDataForSection_Ljava_lang_String_ == IntPtr.Zero)
				id_getFaqsDataForSection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFaqsDataForSection", "(Ljava/lang/String;)Ljava/util/List;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The java.util.List result is wrapped as a JavaList of Faq. TransferLocalRef
				// gives the wrapper ownership of the returned reference.
				if (GetType () == ThresholdType)
					return JavaList<global::Com.Telmeria.Faq>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getFaqsDataForSection_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<global::Com.Telmeria.Faq>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFaqsDataForSection", "(Ljava/lang/String;)Ljava/util/List;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getFaqsForSection_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFaqsForSection_Ljava_lang_String_Handler ()
		{
			if (cb_getFaqsForSection_Ljava_lang_String_ == null)
				cb_getFaqsForSection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFaqsForSection_Ljava_lang_String_);
			return cb_getFaqsForSection_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for getFaqsForSection, following the same string-in, list-out
		/// conversion as the data-for-section callback above.
		/// </summary>
		static IntPtr n_GetFaqsForSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.FaqsDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JavaList<global::Com.Telmeria.Faq>.ToLocalJniHandle (__this.GetFaqsForSection (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getFaqsForSection_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/method[@name='getFaqsForSection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("getFaqsForSection", "(Ljava/lang/String;)Ljava/util/List;", "GetGetFaqsForSection_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Telmeria.Faq> GetFaqsForSection (string p0)
		{
			if (id_getFaqsForSection_Ljava_lang_String_ == IntPtr.Zero)
				id_getFaqsForSection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFaqsForSection", "(Ljava/lang/String;)Ljava/util/List;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Same steps as GetFaqsDataForSection: a temporary Java string goes in, the
				// returned Java list is wrapped with ownership, and the string reference is freed
				// in finally.
				if (GetType () == ThresholdType)
					return JavaList<global::Com.Telmeria.Faq>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getFaqsForSection_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<global::Com.Telmeria.Faq>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFaqsForSection", "(Ljava/lang/String;)Ljava/util/List;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_read;
#pragma warning disable 0169
		static Delegate GetReadHandler ()
		{
			if (cb_read == null)
				cb_read = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Read);
			return cb_read;
		}

		/// <summary>
		/// Java's read on a managed subclass is forwarded to the virtual Read.
		/// </summary>
		static void n_Read (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.FaqsDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Read ();
		}
#pragma warning restore 0169

		static IntPtr id_read;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/method[@name='read' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("read", "()V", "GetReadHandler")]
		public virtual unsafe void Read ()
		{
			if (id_read == IntPtr.Zero)
				id_read = JNIEnv.GetMethodID (class_ref, "read", "()V");
			try {
				// Virtual call for an exact FaqsDataSource, nonvirtual against ThresholdClass for
				// a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_read);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "read", "()V"));
			} finally {
			}
		}

		static Delegate cb_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_;
#pragma warning disable 0169
		static Delegate GetSetIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_Handler ()
		{
			if (cb_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ == null)
				cb_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_SetIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_);
			return cb_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_;
		}

		/// <summary>
		/// Both argument references stay with the Java caller. p0 is copied into a managed string,
		/// while p1 is kept as a Java.Lang.Boolean wrapper rather than a bool. The int returned by
		/// the override goes back to Java unchanged.
		/// </summary>
		static int n_SetIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.FaqsDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetIsHelpful (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/method[@name='setIsHelpful' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Boolean']]"
		[global::Android.Runtime.RegisterAttribute ("setIsHelpful", "(Ljava/lang/String;Ljava/lang/Boolean;)I", "GetSetIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_Handler")]
		public virtual unsafe int SetIsHelpful (string p0, global::Java.Lang.Boolean p1)
		{
			if (id_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setIsHelpful", "(Ljava/lang/String;Ljava/lang/Boolean;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_setIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_, new JValue (native_p0), new JValue (p1));
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIsHelpful", "(Ljava/lang/String;Ljava/lang/Boolean;)I"), new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_write;
#pragma warning disable 0169
		static Delegate GetWriteHandler ()
		{
			if (cb_write == null)
				cb_write = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Write);
			return cb_write;
		}

		/// <summary>
		/// Java's write on a managed subclass is forwarded to the virtual Write.
		/// </summary>
		static void n_Write (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.FaqsDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Write ();
		}
#pragma warning restore 0169

		static IntPtr id_write;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/class[@name='FaqsDataSource']/method[@name='write' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("write", "()V", "GetWriteHandler")]
		public virtual unsafe void Write ()
		{
			if (id_write == IntPtr.Zero)
				id_write = JNIEnv.GetMethodID (class_ref, "write", "()V");
			try {
				// Same threshold dispatch as Read and Close, with no arguments and no result to
				// convert.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_write);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "write", "()V"));
			} finally {
			}
		}

	}
}
