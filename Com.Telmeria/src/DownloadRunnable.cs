/*
 * Binds the Java class com/telmeria/DownloadRunnable, a java.lang.Runnable, and its nested
 * DownloadRunnableMethods interface to managed types over JNI. A managed call looks up a Java
 * method ID once and caches it, packs any arguments into JValue structs and invokes the method on
 * the wrapped Java Handle. Calls from Java into managed overrides or implementations arrive
 * through static n_ callbacks. Their delegates are built lazily by the Get...Handler methods named
 * in the Register attributes. The invoker class wraps any Java object that implements the
 * interface, holding a global reference to its concrete class for method lookups until Dispose
 * releases it.
 */
using Android.Runtime;
using Java.Lang;
using System;

namespace Com.Telmeria
{
	/// <summary>
	/// DoNotGenerateAcw=true tells the Android build not to emit a Java callable wrapper, since the
	/// Java class this type binds to already exists.
	/// </summary>
	[Register ("com/telmeria/DownloadRunnable", DoNotGenerateAcw=true)]
	public class DownloadRunnable : Java.Lang.Object, IRunnable
	{
		/// <summary>
		/// Starts as IntPtr.Zero. FindClass fills it through the ref argument on the first
		/// class_ref access and reuses it afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; transfer says whether the new
		/// wrapper takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected DownloadRunnable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		internal static IntPtr class_ref {
			get {
				// Only the first call resolves the class by name; later calls return the handle
				// already cached in java_class_handle, so every instance shares one class
				// reference.
				return Android.Runtime.JNIEnv.FindClass ("com/telmeria/DownloadRunnable", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType this tells the Java.Lang.Object base which Java class and
		/// managed type this binding covers, and Run compares against it to pick its dispatch mode.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DownloadRunnable); }
		}

		static IntPtr id_ctor_Lcom_telmeria_DownloadRunnable_DownloadRunnableMethods_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/method[@name='run' and count(parameter)=0]"
		[Register ("run", "()V", "GetRunHandler")]
		public virtual unsafe void Run ()
		{
			// The method ID is cached in a static field because it is resolved against class_ref,
			// which is the same class for every instance.
			if (id_run == IntPtr.Zero)
				id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
			try {

				// An exact DownloadRunnable uses normal virtual dispatch. For a managed subclass,
				// a virtual call would reach the subclass's Java peer, which forwards run back
				// into the managed override. A base.Run() from that override would then loop
				// forever, so the nonvirtual call runs the Java class's own run instead.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
			} finally {
			}
		}

		static Delegate cb_run;
		/// <summary>
		/// Named as the connector in the Register attribute on Run, so the runtime calls it when a
		/// managed subclass's Java peer binds its native run. The static cb_run keeps the delegate
		/// reachable and makes repeated calls return the same instance.
		/// </summary>
		static Delegate GetRunHandler ()
		{
			if (cb_run == null)
				cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
			return cb_run;
		}

		/// <summary>
		/// Entry point from Java when run is invoked on the peer of a managed subclass; it finds
		/// the managed object for native__this and dispatches to its (possibly overridden) Run.
		/// </summary>
		static void n_Run (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the calling JNI frame, and the
			// wrapper must not delete it.
			DownloadRunnable __this = global::Java.Lang.Object.GetObject<DownloadRunnable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Run ();
		}

		static IntPtr id_run;

		/// <summary>
		/// The third Register argument names the invoker class, which the runtime uses to present a
		/// Java object implementing DownloadRunnable$DownloadRunnableMethods as this managed
		/// interface.
		/// </summary>
		[Register ("com/telmeria/DownloadRunnable$DownloadRunnableMethods", "", "Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker")]
		public interface IDownloadRunnableMethods : IJavaObject {

			/// <summary>
			/// Maps to the Java getDownloadState/setDownloadState pair; each accessor carries its
			/// own Register so the two can be bound and overridden separately.
			/// </summary>
			int DownloadState {
				[Register ("getDownloadState", "()I", "GetGetDownloadStateHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get;
				[Register ("setDownloadState", "(I)V", "GetSetDownloadState_IHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				set;
			}

			global::Java.Net.URL DownloadUrl {
				[Register ("getDownloadUrl", "()Ljava/net/URL;", "GetGetDownloadUrlHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get;
			}

			int FileSize {
				[Register ("getFileSize", "()I", "GetGetFileSizeHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get;
			}

			global::Java.IO.File FinalFile {
				[Register ("getFinalFile", "()Ljava/io/File;", "GetGetFinalFileHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get;
			}

			global::Java.IO.File TempFile {
				[Register ("getTempFile", "()Ljava/io/File;", "GetGetTempFileHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get;
			}

			[Register ("handleDownloadState", "(I)V", "GetHandleDownloadState_IHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
			void HandleDownloadState (int p0);

			[Register ("setDownloadThread", "(Ljava/lang/Thread;)V", "GetSetDownloadThread_Ljava_lang_Thread_Handler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
			void SetDownloadThread (global::Java.Lang.Thread p0);

			[Register ("setDownloadedFilePath", "(Ljava/lang/String;)V", "GetSetDownloadedFilePath_Ljava_lang_String_Handler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
			void SetDownloadedFilePath (string p0);

			[Register ("setProgress", "(D)V", "GetSetProgress_DHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
			void SetProgress (double p0);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']"
		[Register ("com/telmeria/DownloadRunnable$DownloadRunnableMethods", DoNotGenerateAcw=true)]
		internal class IDownloadRunnableMethodsInvoker : Java.Lang.Object, IDownloadRunnableMethods {

			/// <summary>
			/// Resolved once when the invoker type is first initialised and used only by Validate
			/// for instance-of checks. Method lookups use the per-instance class_ref instead.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/telmeria/DownloadRunnable$DownloadRunnableMethods");

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class, owned by this invoker
			/// from the constructor until Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing managed wrapper for handle if there is one, otherwise lets the
			/// runtime create one through the invoker named in the interface's Register attribute.
			/// </summary>
			public static IDownloadRunnableMethods GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IDownloadRunnableMethods> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base-constructor call, so a handle whose object does not implement
			/// the Java interface is rejected before the wrapper stores it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// The message names the Java class actually found, which helps when a wrong object
				// reaches this wrapper.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.telmeria.DownloadRunnable.DownloadRunnableMethods"));
				return handle;
			}

			/// <summary>
			/// Releases the class reference before the base disposes the object handle, since the
			/// class reference is owned here and not by the base.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				// Zeroing after the delete makes a second Dispose skip DeleteGlobalRef instead of
				// freeing the same reference twice.
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs first via the base initializer, so Handle is already set and
			/// type-checked when the body asks for its class.
			/// </summary>
			public IDownloadRunnableMethodsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns the object's concrete class, which may be any class
				// implementing the interface rather than the interface itself.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// A local reference is only valid in the current JNI frame, so it is promoted to a
				// global one that can live as long as this invoker.
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local copy is no longer needed once the global reference exists, and
				// deleting it keeps the frame's local reference table from growing.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Reports the concrete class, not the interface, so the base class resolves members
			/// against the real Java type of this instance.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IDownloadRunnableMethodsInvoker); }
			}

			public unsafe int DownloadState {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='getDownloadState' and count(parameter)=0]"
				[Register ("getDownloadState", "()I", "GetGetDownloadStateHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get {
					// Method IDs here are instance fields because each invoker may wrap a
					// different concrete class, and an ID resolved on one class cannot be reused
					// on another.
					if (id_getDownloadState == IntPtr.Zero)
						id_getDownloadState = JNIEnv.GetMethodID (class_ref, "getDownloadState", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getDownloadState);
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='setDownloadState' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setDownloadState", "(I)V", "GetSetDownloadState_IHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				set {
					if (id_setDownloadState_I == IntPtr.Zero)
						id_setDownloadState_I = JNIEnv.GetMethodID (class_ref, "setDownloadState", "(I)V");
					// A one-element argument block on the stack, which avoids a heap allocation
					// for every call and is freed on return.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					JNIEnv.CallVoidMethod (Handle, id_setDownloadState_I, __args);
				}
			}

			static Delegate cb_getDownloadState;
#pragma warning disable 0169
			/// <summary>
			/// Only reached through the connector string in the Register attribute, never by a
			/// direct call, which is why warning 0169 is suppressed around these members.
			/// </summary>
			static Delegate GetGetDownloadStateHandler ()
			{
				if (cb_getDownloadState == null)
					cb_getDownloadState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDownloadState);
				return cb_getDownloadState;
			}

			/// <summary>
			/// Used when Java calls getDownloadState on the peer of a managed implementation: it
			/// looks up that implementation and returns its property as a Java int.
			/// </summary>
			static int n_GetDownloadState (IntPtr jnienv, IntPtr native__this)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.DownloadState;
			}
#pragma warning restore 0169

			IntPtr id_getDownloadState;
			IntPtr id_setDownloadState_I;

			static Delegate cb_setDownloadState_I;
#pragma warning disable 0169
			static Delegate GetSetDownloadState_IHandler ()
			{
				if (cb_setDownloadState_I == null)
					cb_setDownloadState_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDownloadState_I);
				return cb_setDownloadState_I;
			}

			static void n_SetDownloadState_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Forwards a Java setDownloadState call into the managed setter; the int passes
				// unchanged.
				__this.DownloadState = p0;
			}
#pragma warning restore 0169

			IntPtr id_getDownloadUrl;
			public unsafe global::Java.Net.URL DownloadUrl {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='getDownloadUrl' and count(parameter)=0]"
				[Register ("getDownloadUrl", "()Ljava/net/URL;", "GetGetDownloadUrlHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get {
					if (id_getDownloadUrl == IntPtr.Zero)
						id_getDownloadUrl = JNIEnv.GetMethodID (class_ref, "getDownloadUrl", "()Ljava/net/URL;");
					// TransferLocalRef hands the local reference returned by CallObjectMethod to
					// the new wrapper, so the wrapper releases it and no separate DeleteLocalRef
					// is needed.
					return global::Java.Lang.Object.GetObject<Java.Net.URL> (JNIEnv.CallObjectMethod (Handle, id_getDownloadUrl), JniHandleOwnership.TransferLocalRef); 
				}
			}

			static Delegate cb_getDownloadUrl;
#pragma warning disable 0169
			static Delegate GetGetDownloadUrlHandler ()
			{
				if (cb_getDownloadUrl == null)
					cb_getDownloadUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDownloadUrl);
				return cb_getDownloadUrl;
			}

			static IntPtr n_GetDownloadUrl (IntPtr jnienv, IntPtr native__this)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the managed URL back to a local JNI reference that is returned to the
				// Java caller, which then owns it.
				return JNIEnv.ToLocalJniHandle (__this.DownloadUrl);
			}
#pragma warning restore 0169

			IntPtr id_getFileSize;
			public unsafe int FileSize {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='getFileSize' and count(parameter)=0]"
				[Register ("getFileSize", "()I", "GetGetFileSizeHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get {
					if (id_getFileSize == IntPtr.Zero)
						id_getFileSize = JNIEnv.GetMethodID (class_ref, "getFileSize", "()I");
					// Returns the Java int as is; no conversion or range check is done on this
					// side.
					return JNIEnv.CallIntMethod (Handle, id_getFileSize);
				}
			}

			static Delegate cb_getFileSize;
#pragma warning disable 0169
			static Delegate GetGetFileSizeHandler ()
			{
				if (cb_getFileSize == null)
					cb_getFileSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFileSize);
				return cb_getFileSize;
			}

			static int n_GetFileSize (IntPtr jnienv, IntPtr native__this)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.FileSize;
			}
#pragma warning restore 0169

			IntPtr id_getFinalFile;
			public unsafe global::Java.IO.File FinalFile {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='getFinalFile' and count(parameter)=0]"
				[Register ("getFinalFile", "()Ljava/io/File;", "GetGetFinalFileHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get {
					if (id_getFinalFile == IntPtr.Zero)
						id_getFinalFile = JNIEnv.GetMethodID (class_ref, "getFinalFile", "()Ljava/io/File;");
					// Same ownership rule as DownloadUrl: the File wrapper takes over the returned
					// local reference.
					return global::Java.Lang.Object.GetObject<Java.IO.File> (JNIEnv.CallObjectMethod (Handle, id_getFinalFile), JniHandleOwnership.TransferLocalRef); 
				}
			}

			static Delegate cb_getFinalFile;
#pragma warning disable 0169
			static Delegate GetGetFinalFileHandler ()
			{
				if (cb_getFinalFile == null)
					cb_getFinalFile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFinalFile);
				return cb_getFinalFile;
			}

			static IntPtr n_GetFinalFile (IntPtr jnienv, IntPtr native__this)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.FinalFile);
			}
#pragma warning restore 0169

			IntPtr id_getTempFile;
			public unsafe global::Java.IO.File TempFile {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='getTempFile' and count(parameter)=0]"
				[Register ("getTempFile", "()Ljava/io/File;", "GetGetTempFileHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
				get {
					if (id_getTempFile == IntPtr.Zero)
						id_getTempFile = JNIEnv.GetMethodID (class_ref, "getTempFile", "()Ljava/io/File;");
					// Each call creates a fresh wrapper from the returned reference, so two reads
					// may yield distinct managed objects for one Java file.
					return global::Java.Lang.Object.GetObject<Java.IO.File> (JNIEnv.CallObjectMethod (Handle, id_getTempFile), JniHandleOwnership.TransferLocalRef); 
				}
			}

			static Delegate cb_getTempFile;
#pragma warning disable 0169
			static Delegate GetGetTempFileHandler ()
			{
				if (cb_getTempFile == null)
					cb_getTempFile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTempFile);
				return cb_getTempFile;
			}

			static IntPtr n_GetTempFile (IntPtr jnienv, IntPtr native__this)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands the managed TempFile back to Java as a local reference owned by the
				// caller.
				return JNIEnv.ToLocalJniHandle (__this.TempFile);
			}
#pragma warning restore 0169

			IntPtr id_handleDownloadState_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='handleDownloadState' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("handleDownloadState", "(I)V", "GetHandleDownloadState_IHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
			public unsafe void HandleDownloadState (int p0)
			{
				// Resolved against class_ref on first use, so the lookup follows the concrete
				// class of the wrapped object.
				if (id_handleDownloadState_I == IntPtr.Zero)
					id_handleDownloadState_I = JNIEnv.GetMethodID (class_ref, "handleDownloadState", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The int argument travels in the stack block built just above, so the call adds
				// no managed allocation.
				JNIEnv.CallVoidMethod (Handle, id_handleDownloadState_I, __args);
			}

			static Delegate cb_handleDownloadState_I;
#pragma warning disable 0169
			static Delegate GetHandleDownloadState_IHandler ()
			{
				if (cb_handleDownloadState_I == null)
					cb_handleDownloadState_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_HandleDownloadState_I);
				return cb_handleDownloadState_I;
			}

			static void n_HandleDownloadState_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.HandleDownloadState (p0);
			}
#pragma warning restore 0169

			IntPtr id_setDownloadThread_Ljava_lang_Thread_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='setDownloadThread' and count(parameter)=1 and parameter[1][@type='java.lang.Thread']]"
			[Register ("setDownloadThread", "(Ljava/lang/Thread;)V", "GetSetDownloadThread_Ljava_lang_Thread_Handler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
			public unsafe void SetDownloadThread (global::Java.Lang.Thread p0)
			{
				if (id_setDownloadThread_Ljava_lang_Thread_ == IntPtr.Zero)
					id_setDownloadThread_Ljava_lang_Thread_ = JNIEnv.GetMethodID (class_ref, "setDownloadThread", "(Ljava/lang/Thread;)V");
				JValue* __args = stackalloc JValue [1];
				// JValue carries the thread's Java handle, so the Java side receives the same
				// Thread object the wrapper refers to.
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_setDownloadThread_Ljava_lang_Thread_, __args);
			}

			static Delegate cb_setDownloadThread_Ljava_lang_Thread_;
#pragma warning disable 0169
			static Delegate GetSetDownloadThread_Ljava_lang_Thread_Handler ()
			{
				if (cb_setDownloadThread_Ljava_lang_Thread_ == null)
					cb_setDownloadThread_Ljava_lang_Thread_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDownloadThread_Ljava_lang_Thread_);
				return cb_setDownloadThread_Ljava_lang_Thread_;
			}

			static void n_SetDownloadThread_Ljava_lang_Thread_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The thread reference belongs to Java's calling frame, so the wrapper is fetched
				// with DoNotTransfer and does not take ownership.
				global::Java.Lang.Thread p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Thread> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetDownloadThread (p0);
			}
#pragma warning restore 0169

			IntPtr id_setDownloadedFilePath_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='setDownloadedFilePath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setDownloadedFilePath", "(Ljava/lang/String;)V", "GetSetDownloadedFilePath_Ljava_lang_String_Handler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
			public unsafe void SetDownloadedFilePath (string p0)
			{
				if (id_setDownloadedFilePath_Ljava_lang_String_ == IntPtr.Zero)
					id_setDownloadedFilePath_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDownloadedFilePath", "(Ljava/lang/String;)V");
				// A managed string cannot cross JNI directly, so a new Java string is created and
				// a local reference to it is obtained first.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_setDownloadedFilePath_Ljava_lang_String_, __args);
				// The temporary Java string is freed after the call, so repeated calls within one
				// frame do not pile up local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_setDownloadedFilePath_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetDownloadedFilePath_Ljava_lang_String_Handler ()
			{
				if (cb_setDownloadedFilePath_Ljava_lang_String_ == null)
					cb_setDownloadedFilePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDownloadedFilePath_Ljava_lang_String_);
				return cb_setDownloadedFilePath_Ljava_lang_String_;
			}

			static void n_SetDownloadedFilePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string into a managed string without taking ownership of
				// native_p0, which stays with the calling Java frame.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetDownloadedFilePath (p0);
			}
#pragma warning restore 0169

			IntPtr id_setProgress_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadRunnable']/interface[@name='DownloadRunnableMethods']/method[@name='setProgress' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setProgress", "(D)V", "GetSetProgress_DHandler:Com.Telmeria.DownloadRunnable/IDownloadRunnableMethodsInvoker, Telmeria.Android")]
			public unsafe void SetProgress (double p0)
			{
				// setProgress takes a Java double ((D)V), so the JValue below carries the value at
				// full double precision.
				if (id_setProgress_D == IntPtr.Zero)
					id_setProgress_D = JNIEnv.GetMethodID (class_ref, "setProgress", "(D)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_setProgress_D, __args);
			}

			static Delegate cb_setProgress_D;
#pragma warning disable 0169
			static Delegate GetSetProgress_DHandler ()
			{
				if (cb_setProgress_D == null)
					cb_setProgress_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetProgress_D);
				return cb_setProgress_D;
			}

			/// <summary>
			/// Java-to-managed path for setProgress: finds the managed implementation and passes
			/// the double through unchanged.
			/// </summary>
			static void n_SetProgress_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods __this = global::Java.Lang.Object.GetObject<Com.Telmeria.DownloadRunnable.IDownloadRunnableMethods> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SetProgress (p0);
			}
#pragma warning restore 0169

		}
	}
}
