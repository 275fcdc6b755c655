/*
 * Exposes a Java download manager to managed code over JNI. Each call looks up its Java method ID
 * on first use, keeps it in a static field, and invokes it through the class handle from
 * class_ref. HandleState also runs in the other direction: Java reaches the managed override
 * through the delegate returned by GetHandleState_Lcom_telmeria_DownloadTask_IIHandler, which
 * wraps n_HandleState_Lcom_telmeria_DownloadTask_II. Managed objects wrap existing Java handles,
 * such as the one returned by the Instance property.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria
{
	[global::Android.Runtime.RegisterAttribute("com/telmeria/DownloadManager", DoNotGenerateAcw = true)]
	public partial class DownloadManager : global::Java.Lang.Object
	{
		[global::Android.Runtime.RegisterAttribute("com/telmeria/DownloadManager$Holder", DoNotGenerateAcw = true)]
		public class Holder : global::Java.Lang.Object
		{
			/// <summary>
			/// Wraps an existing Java handle, and transfer decides whether the wrapper takes over
			/// that JNI reference.
			/// </summary>
			protected Holder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		[global::Android.Runtime.RegisterAttribute("GENERIC")]
		public const int Generic = 6;

		[global::Android.Runtime.RegisterAttribute("IMAGE")]
		public const int Image = 7;

		[global::Android.Runtime.RegisterAttribute("TAG")]
		public const string Tag = "TelmeRiaDebug";

		[global::Android.Runtime.RegisterAttribute("THUMBNAIL")]
		public const int Thumbnail = 8;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadManager']/method[@name='deregisterDownloadTaskCallBacks' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute("deregisterDownloadTaskCallBacks", "()V", "")]
		public static unsafe void DeregisterDownloadTaskCallBacks()
		{
			// A zero ID means the method is not resolved yet, so only the first call pays for the
			// lookup and later calls reuse the cached value.
			if (id_deregisterDownloadTaskCallBacks == IntPtr.Zero)
				id_deregisterDownloadTaskCallBacks = JNIEnv.GetStaticMethodID (class_ref, "deregisterDownloadTaskCallBacks", "()V");
			try {
				 JNIEnv.CallStaticVoidMethod (class_ref, id_deregisterDownloadTaskCallBacks);
			} finally {
			}
		}

#pragma warning disable 169
		static Delegate GetHandleState_Lcom_telmeria_DownloadTask_IIHandler ()
		{
			// The delegate is created once and cached, so later requests return the same wrapper.
			if (cb_handleState_Lcom_telmeria_DownloadTask_II == null)
				cb_handleState_Lcom_telmeria_DownloadTask_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_HandleState_Lcom_telmeria_DownloadTask_II);
			return cb_handleState_Lcom_telmeria_DownloadTask_II;
		}

		static void n_HandleState_Lcom_telmeria_DownloadTask_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			// Both peers are looked up with DoNotTransfer because the JNI references belong to the
			// calling Java frame, not to this method.
			global::Com.Telmeria.DownloadManager __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.DownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telmeria.DownloadTask p0 = global::Java.Lang.Object.GetObject<global::Com.Telmeria.DownloadTask> (native_p0, JniHandleOwnership.DoNotTransfer);
			// This goes through the virtual managed method, so a managed subclass override of
			// HandleState receives the Java callback.
			__this.HandleState (p0, p1, p2);
		}
#pragma warning restore 169

		static Delegate cb_handleState_Lcom_telmeria_DownloadTask_II;

		/// <summary>
		/// Each of these method IDs starts at zero, meaning unresolved, and is filled in the first
		/// time its call runs.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_getInstance;
		static IntPtr id_deregisterDownloadTaskCallBacks;
		static IntPtr id_handleState_Lcom_telmeria_DownloadTask_II;
		static IntPtr id_pauseDownload_Lcom_telmeria_DownloadTask_Ljava_net_URL_I;
		static IntPtr id_removeDownload_Lcom_telmeria_DownloadTask_Ljava_net_URL_I;
		static IntPtr id_resumeDownload_Lcom_telmeria_DownloadTask_Ljava_net_URL_I;
		static IntPtr id_startDownload_Lorg_json_JSONObject_ILjava_lang_String_Ljava_lang_String_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadManager']/method[@name='handleState' and count(parameter)=3 and parameter[1][@type='com.telmeria.DownloadTask'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("handleState", "(Lcom/telmeria/DownloadTask;II)V", "GetHandleState_Lcom_telmeria_DownloadTask_IIHandler")]
		public virtual unsafe void HandleState (global::Com.Telmeria.DownloadTask p0, int p1, int p2)
		{
			if (id_handleState_Lcom_telmeria_DownloadTask_II == IntPtr.Zero)
				id_handleState_Lcom_telmeria_DownloadTask_II = JNIEnv.GetMethodID (class_ref, "handleState", "(Lcom/telmeria/DownloadTask;II)V");
			try {
				// If the object is exactly DownloadManager, a normal virtual Java call is made.
				// For a managed subclass, the Java method is called non-virtually on this class
				// instead. That way, a subclass override that calls base reaches the Java code
				// rather than looping back into itself through Java dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_handleState_Lcom_telmeria_DownloadTask_II, new JValue (p0), new JValue (p1), new JValue (p2));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleState", "(Lcom/telmeria/DownloadTask;II)V"), new JValue (p0), new JValue (p1), new JValue (p2));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='DownloadManager']/method[@name='getInstance' and count(parameter)=0]"
		public unsafe static global::Com.Telmeria.DownloadManager Instance {
			[global::Android.Runtime.RegisterAttribute ("getInstance", "()Lcom/telmeria/DownloadManager;", "GetGetInstanceHandler")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/telmeria/DownloadManager;");
				try {
					// TransferLocalRef hands the local reference from the static call to the
					// managed wrapper, which then owns and releases it.
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.DownloadManager> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Action<IntPtr, IntPtr, IntPtr, int, int> handleStateAction;
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass store the class handle on first
				// use and return the stored handle afterwards.
				return JNIEnv.FindClass ("com/telmeria/DownloadManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// HandleState compares against this class and type to choose between virtual and
		/// non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DownloadManager); }
		}

		/// <summary>
		/// This constructor is used when a Java object already exists, for example by GetObject in
		/// Instance and in the callback path.
		/// </summary>
		protected DownloadManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
