/*
 * Lets managed Android code call a Java class's static API through JNI, and lets Java call back
 * into managed code. Each static member resolves a Java method or field ID on first use and caches
 * it in a static field. It then turns managed strings and dictionaries into Java local references,
 * makes the call, and deletes those references in a finally block. Callbacks run through the
 * nested invoker: the runtime gets cached marshalling delegates that route Java calls on the
 * delegate interface to managed implementations, and managed calls on a Java-backed delegate go
 * back to Java. Two nested enum wrappers read their constants from Java static fields on each
 * access, each through its own cached class handle. Every static member of the outer class depends
 * on class_ref, so the Java class must be loadable before any of them is used.
 */
using System;
using Android.Runtime;


namespace Com.Telmeria
{
	[global::Android.Runtime.RegisterAttribute ("com/telmeria/Telmeria", DoNotGenerateAcw=true)]
	public sealed partial class Telmeria : global::Java.Lang.Object
	{
		/// <summary>
		/// Filled in by FindClass on first use and reused on later calls, so the class lookup
		/// happens only once per process.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every static method and field ID in the outer class is resolved against the handle
		/// returned here. The class path passed to FindClass therefore has to match the path used
		/// in each Register attribute and signature string, or none of those lookups can succeed.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Every static call and field read on this type goes through this property, so the
				// Java class must be loadable before any member here is used.
				return JNIEnv.FindClass ("com/telmeria/Telmeria", ref java_class_handle);
			}
		}

		/// <summary>
		/// Handle-based constructor used by the runtime when a Java reference has to be surfaced as
		/// this type; the transfer flag decides whether this wrapper becomes responsible for
		/// deleting the reference.
		/// </summary>
		internal Telmeria (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type mark
		/// the boundary between Java-side and managed-side method dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			// Reuses the cached class handle instead of doing a separate lookup, so dispatch and
			// the static calls always refer to the same Java class.
			get { return class_ref; }
		}

		/// <summary>
		/// The class is sealed, so no managed subclass can exist and the type reported here is
		/// always this one.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Telmeria); }
		}

		/// <summary>
		/// Zero until Delegate is first read. After that it holds the getDelegate ID, so later
		/// reads skip GetStaticMethodID.
		/// </summary>
		static IntPtr id_getDelegate;
		/// <summary>
		/// Resolved independently of the getter's ID. Calling setDelegate first leaves
		/// id_getDelegate at zero until Delegate is read.
		/// </summary>
		static IntPtr id_setDelegate_Lcom_telmeria_Telmeria_TelmeriaDelegate_;
		/// <summary>
		/// Has only a getter. Registration goes through the separate setDelegate method, and each
		/// read makes a fresh Java call instead of returning a value held on the managed side.
		/// </summary>
		public static global::Com.Telmeria.Telmeria.ITelmeriaDelegate Delegate {
			[global::Android.Runtime.RegisterAttribute ("getDelegate", "()Lcom/telmeria/Telmeria$TelmeriaDelegate;", "GetGetDelegateHandler")]
			get {
				// Method IDs stay valid while the class is loaded, so each is looked up once and
				// cached in a static field. Concurrent first calls may both perform the lookup,
				// which is harmless because they obtain the same ID.
				if (id_getDelegate == IntPtr.Zero)
					id_getDelegate = JNIEnv.GetStaticMethodID (class_ref, "getDelegate", "()Lcom/telmeria/Telmeria$TelmeriaDelegate;");
				try {
					// TransferLocalRef hands the returned local reference to the wrapper, which
					// releases it. A null Java return yields null here, meaning no delegate is
					// registered.
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Telmeria.ITelmeriaDelegate> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDelegate), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The delegate is passed inside JValue by its existing Java handle. No local reference is
		/// created here, so the finally block has nothing to release, unlike the string-taking
		/// methods below.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setDelegate", "(Lcom/telmeria/Telmeria$TelmeriaDelegate;)V", "")]
		public static void setDelegate (global::Com.Telmeria.Telmeria.ITelmeriaDelegate p0)
		{
			// The same lazy pattern as every call in this class: the first call pays for
			// GetStaticMethodID, and the stored ID is reused while the field is non-zero.
			if (id_setDelegate_Lcom_telmeria_Telmeria_TelmeriaDelegate_ == IntPtr.Zero)
				id_setDelegate_Lcom_telmeria_Telmeria_TelmeriaDelegate_ = JNIEnv.GetStaticMethodID (class_ref, "setDelegate", "(Lcom/telmeria/Telmeria$TelmeriaDelegate;)V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setDelegate_Lcom_telmeria_Telmeria_TelmeriaDelegate_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Kept apart from the two-Handler overload's ID further down because the JNI signatures
		/// differ: this getter takes no arguments and returns an Integer.
		/// </summary>
		static IntPtr id_getNotificationCount;
		/// <summary>
		/// Reads the count in one Java call. The method overload with two Handler arguments has a
		/// different signature and returns void, so it gives nothing back through its return value.
		/// </summary>
		public static global::Java.Lang.Integer notificationCount {
			[global::Android.Runtime.RegisterAttribute ("getNotificationCount", "()Ljava/lang/Integer;", "GetGetNotificationCountHandler")]
			get {
				if (id_getNotificationCount == IntPtr.Zero)
					id_getNotificationCount = JNIEnv.GetStaticMethodID (class_ref, "getNotificationCount", "()Ljava/lang/Integer;");
				try {
					// Returns a boxed Java Integer rather than an int, so callers must check for
					// null before reading the value.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getNotificationCount), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Zero until clearBreadCrumbs runs once. With a no-argument signature, there is nothing to
		/// convert or release around the call.
		/// </summary>
		static IntPtr id_clearBreadCrumbs;
		[global::Android.Runtime.RegisterAttribute ("clearBreadCrumbs", "()V", "")]
		public static void clearBreadCrumbs ()
		{
			if (id_clearBreadCrumbs == IntPtr.Zero)
				id_clearBreadCrumbs = JNIEnv.GetStaticMethodID (class_ref, "clearBreadCrumbs", "()V");
			try {
				// Static void call with no arguments; any Java exception raised here is surfaced
				// to managed code by the runtime.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_clearBreadCrumbs);
			} finally {
			}
		}

		/// <summary>
		/// Each ID name ends with a mangled form of its JNI parameter list. This gives overloads
		/// that share a Java name, such as the two install methods, separate cache slots.
		/// </summary>
		static IntPtr id_getNotificationCount_Landroid_os_Handler_Landroid_os_Handler_;
		static IntPtr id_handlePush_Landroid_content_Context_Landroid_content_Intent_;
		/// <summary>
		/// These two install IDs differ only by the trailing HashMap parameter. Each must stay
		/// paired with its own signature string, or the call would pass arguments in a layout the
		/// target method does not declare.
		/// </summary>
		static IntPtr id_install_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_install_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_;
		static IntPtr id_leaveBreadCrumb_Ljava_lang_String_;
		static IntPtr id_login_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Both Handler objects go over by their existing handles and nothing is allocated, so the
		/// finally block has no cleanup to do.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("getNotificationCount", "(Landroid/os/Handler;Landroid/os/Handler;)V", "")]
		public static void getNotificationCount (global::Android.OS.Handler p0, global::Android.OS.Handler p1)
		{
			if (id_getNotificationCount_Landroid_os_Handler_Landroid_os_Handler_ == IntPtr.Zero)
				id_getNotificationCount_Landroid_os_Handler_Landroid_os_Handler_ = JNIEnv.GetStaticMethodID (class_ref, "getNotificationCount", "(Landroid/os/Handler;Landroid/os/Handler;)V");
			try {
				// The two JValue arguments follow the Java signature order: the first Handler maps
				// to the first parameter and the second to the second.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_getNotificationCount_Landroid_os_Handler_Landroid_os_Handler_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// Context and Intent are wrapped objects passed by handle. Their lifetimes stay with their
		/// managed wrappers, not with this call.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("handlePush", "(Landroid/content/Context;Landroid/content/Intent;)V", "")]
		public static void handlePush (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			if (id_handlePush_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_handlePush_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "handlePush", "(Landroid/content/Context;Landroid/content/Intent;)V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_handlePush_Landroid_content_Context_Landroid_content_Intent_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// Converts each string into a new Java local reference before the call and deletes all
		/// three in finally. The references are released whether the Java call returns or throws.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("install", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static void install (global::Android.App.Application p0, string p1, string p2, string p3)
		{
			if (id_install_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_install_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "install", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			// The three conversions follow the parameter order of the Java signature, and the
			// JValue list below must keep that order. All three are strings, so a swap would still
			// compile.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_install_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3));
			} finally {
				// Local references occupy a limited per-frame table. Deleting them here keeps
				// repeated calls made from one long-lived native frame from filling it.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		/// <summary>
		/// The same as the four-argument install plus a dictionary. ToLocalJniHandle turns the
		/// dictionary into a Java map local reference, which is deleted in finally along with the
		/// three strings.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("install", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V", "")]
		public static void install (global::Android.App.Application p0, string p1, string p2, string p3, global::System.Collections.IDictionary p4)
		{
			if (id_install_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ == IntPtr.Zero)
				id_install_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ = JNIEnv.GetStaticMethodID (class_ref, "install", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			// Like NewString, this returns a local reference owned by this method, which is why it
			// appears in the cleanup list.
			IntPtr native_p4 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p4);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_install_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3), new JValue (native_p4));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		/// <summary>
		/// The single-string call pattern also used by setSDKLanguage and setUserIdentifier:
		/// convert the string, make the call, and release the reference in finally.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("leaveBreadCrumb", "(Ljava/lang/String;)V", "")]
		public static void leaveBreadCrumb (string p0)
		{
			if (id_leaveBreadCrumb_Ljava_lang_String_ == IntPtr.Zero)
				id_leaveBreadCrumb_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "leaveBreadCrumb", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_leaveBreadCrumb_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// All three parameters are strings, so argument order is checked only by position. Callers
		/// must keep the order of the Java signature, because a swap compiles and runs without any
		/// error here.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("login", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static void login (string p0, string p1, string p2)
		{
			if (id_login_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_login_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "login", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_login_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			} finally {
				// Each reference is deleted separately, one for each NewString above. Adding a
				// parameter means adding both its conversion and its delete.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// The same lazy cache as id_clearBreadCrumbs: zero until the first logout call.
		/// </summary>
		static IntPtr id_logout;
		[global::Android.Runtime.RegisterAttribute ("logout", "()V", "")]
		public static void logout ()
		{
			if (id_logout == IntPtr.Zero)
				id_logout = JNIEnv.GetStaticMethodID (class_ref, "logout", "()V");
			try {
				// Clears the logged-in user on the Java side; the call takes no arguments and
				// returns nothing.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_logout);
			} finally {
			}
		}

		/// <summary>
		/// Method ID cache for the remaining static calls. Each field stays zero until its method
		/// first runs, and after that it is reused for the life of the process.
		/// </summary>
		static IntPtr id_registerDeviceToken_Landroid_content_Context_Ljava_lang_String_;
		static IntPtr id_setMetadataCallback_Lcom_telmeria_HSCallable_;
		static IntPtr id_setNameAndEmail_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_setSDKLanguage_Ljava_lang_String_;
		static IntPtr id_setUserIdentifier_Ljava_lang_String_;
		static IntPtr id_showAlertToRateApp_Ljava_lang_String_Lcom_telmeria_HSAlertToRateAppListener_;
		/// <summary>
		/// showConversation, showFAQSection, showFAQs and showSingleFAQ each have two overloads,
		/// the second with a trailing HashMap, so each needs two ID slots here.
		/// </summary>
		static IntPtr id_showConversation_Landroid_app_Activity_;
		static IntPtr id_showConversation_Landroid_app_Activity_Ljava_util_HashMap_;
		static IntPtr id_showFAQSection_Landroid_app_Activity_Ljava_lang_String_;
		static IntPtr id_showFAQSection_Landroid_app_Activity_Ljava_lang_String_Ljava_util_HashMap_;
		static IntPtr id_showFAQs_Landroid_app_Activity_;
		static IntPtr id_showFAQs_Landroid_app_Activity_Ljava_util_HashMap_;
		static IntPtr id_showSingleFAQ_Landroid_app_Activity_Ljava_lang_String_;
		static IntPtr id_showSingleFAQ_Landroid_app_Activity_Ljava_lang_String_Ljava_util_HashMap_;

		/// <summary>
		/// Only the string needs conversion and cleanup. The Context is passed by handle and is not
		/// released here.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("registerDeviceToken", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static void registerDeviceToken (global::Android.Content.Context p0, string p1)
		{
			if (id_registerDeviceToken_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_registerDeviceToken_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "registerDeviceToken", "(Landroid/content/Context;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_registerDeviceToken_Landroid_content_Context_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The Java signature requires an object of the callable interface it names, but the
		/// managed parameter accepts any Java object. Callers must pass an instance whose Java
		/// class implements that interface.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setMetadataCallback", "(Lcom/telmeria/HSCallable;)V", "")]
		public static void setMetadataCallback (global::Java.Lang.Object p0)
		{
			if (id_setMetadataCallback_Lcom_telmeria_HSCallable_ == IntPtr.Zero)
				id_setMetadataCallback_Lcom_telmeria_HSCallable_ = JNIEnv.GetStaticMethodID (class_ref, "setMetadataCallback", "(Lcom/telmeria/HSCallable;)V");
			try {
				// Passed by handle with no local reference created, so nothing is released
				// afterwards.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setMetadataCallback_Lcom_telmeria_HSCallable_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Both strings are converted before the try and both are deleted in finally. As with
		/// login, the two string parameters are matched only by position.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setNameAndEmail", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static void setNameAndEmail (string p0, string p1)
		{
			if (id_setNameAndEmail_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setNameAndEmail_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setNameAndEmail", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setNameAndEmail_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Single-string pattern: one local reference is created and released around the call.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setSDKLanguage", "(Ljava/lang/String;)V", "")]
		public static void setSDKLanguage (string p0)
		{
			if (id_setSDKLanguage_Ljava_lang_String_ == IntPtr.Zero)
				id_setSDKLanguage_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setSDKLanguage", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setSDKLanguage_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The same pattern as setSDKLanguage, resolved against its own method ID.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setUserIdentifier", "(Ljava/lang/String;)V", "")]
		public static void setUserIdentifier (string p0)
		{
			if (id_setUserIdentifier_Ljava_lang_String_ == IntPtr.Zero)
				id_setUserIdentifier_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setUserIdentifier", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setUserIdentifier_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Mixes the two argument styles. The string becomes a local reference that is deleted in
		/// finally. The listener object is passed by handle and is not released here. Its Java
		/// class must implement the listener interface named in the signature, and the managed
		/// parameter type does not enforce this.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showAlertToRateApp", "(Ljava/lang/String;Lcom/telmeria/HSAlertToRateAppListener;)V", "")]
		public static void showAlertToRateApp (string p0, global::Java.Lang.Object p1)
		{
			if (id_showAlertToRateApp_Ljava_lang_String_Lcom_telmeria_HSAlertToRateAppListener_ == IntPtr.Zero)
				id_showAlertToRateApp_Ljava_lang_String_Lcom_telmeria_HSAlertToRateAppListener_ = JNIEnv.GetStaticMethodID (class_ref, "showAlertToRateApp", "(Ljava/lang/String;Lcom/telmeria/HSAlertToRateAppListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showAlertToRateApp_Ljava_lang_String_Lcom_telmeria_HSAlertToRateAppListener_, new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The Activity-only overload needs no conversion, so the finally block has nothing to
		/// release.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showConversation", "(Landroid/app/Activity;)V", "")]
		public static void showConversation (global::Android.App.Activity p0)
		{
			if (id_showConversation_Landroid_app_Activity_ == IntPtr.Zero)
				id_showConversation_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "showConversation", "(Landroid/app/Activity;)V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showConversation_Landroid_app_Activity_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// The dictionary overload converts the map to a local reference and releases it in
		/// finally. The Activity is passed by handle.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showConversation", "(Landroid/app/Activity;Ljava/util/HashMap;)V", "")]
		public static void showConversation (global::Android.App.Activity p0, global::System.Collections.IDictionary p1)
		{
			if (id_showConversation_Landroid_app_Activity_Ljava_util_HashMap_ == IntPtr.Zero)
				id_showConversation_Landroid_app_Activity_Ljava_util_HashMap_ = JNIEnv.GetStaticMethodID (class_ref, "showConversation", "(Landroid/app/Activity;Ljava/util/HashMap;)V");
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p1);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showConversation_Landroid_app_Activity_Ljava_util_HashMap_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The Activity is passed by handle, and one string reference is created and released in
		/// finally.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showFAQSection", "(Landroid/app/Activity;Ljava/lang/String;)V", "")]
		public static void showFAQSection (global::Android.App.Activity p0, string p1)
		{
			if (id_showFAQSection_Landroid_app_Activity_Ljava_lang_String_ == IntPtr.Zero)
				id_showFAQSection_Landroid_app_Activity_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "showFAQSection", "(Landroid/app/Activity;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showFAQSection_Landroid_app_Activity_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Two locals, the string and the map, are created before the try, and both are deleted
		/// after the call whether or not it throws.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showFAQSection", "(Landroid/app/Activity;Ljava/lang/String;Ljava/util/HashMap;)V", "")]
		public static void showFAQSection (global::Android.App.Activity p0, string p1, global::System.Collections.IDictionary p2)
		{
			if (id_showFAQSection_Landroid_app_Activity_Ljava_lang_String_Ljava_util_HashMap_ == IntPtr.Zero)
				id_showFAQSection_Landroid_app_Activity_Ljava_lang_String_Ljava_util_HashMap_ = JNIEnv.GetStaticMethodID (class_ref, "showFAQSection", "(Landroid/app/Activity;Ljava/lang/String;Ljava/util/HashMap;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p2);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showFAQSection_Landroid_app_Activity_Ljava_lang_String_Ljava_util_HashMap_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// The same shape as the single-argument showConversation, with its own ID slot.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showFAQs", "(Landroid/app/Activity;)V", "")]
		public static void showFAQs (global::Android.App.Activity p0)
		{
			if (id_showFAQs_Landroid_app_Activity_ == IntPtr.Zero)
				id_showFAQs_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "showFAQs", "(Landroid/app/Activity;)V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showFAQs_Landroid_app_Activity_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// The dictionary variant of showFAQs. The map reference is the only one created and
		/// released.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showFAQs", "(Landroid/app/Activity;Ljava/util/HashMap;)V", "")]
		public static void showFAQs (global::Android.App.Activity p0, global::System.Collections.IDictionary p1)
		{
			if (id_showFAQs_Landroid_app_Activity_Ljava_util_HashMap_ == IntPtr.Zero)
				id_showFAQs_Landroid_app_Activity_Ljava_util_HashMap_ = JNIEnv.GetStaticMethodID (class_ref, "showFAQs", "(Landroid/app/Activity;Ljava/util/HashMap;)V");
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p1);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showFAQs_Landroid_app_Activity_Ljava_util_HashMap_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The same shape as showFAQSection with a string. Only the string reference needs cleanup.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showSingleFAQ", "(Landroid/app/Activity;Ljava/lang/String;)V", "")]
		public static void showSingleFAQ (global::Android.App.Activity p0, string p1)
		{
			if (id_showSingleFAQ_Landroid_app_Activity_Ljava_lang_String_ == IntPtr.Zero)
				id_showSingleFAQ_Landroid_app_Activity_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "showSingleFAQ", "(Landroid/app/Activity;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showSingleFAQ_Landroid_app_Activity_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The three-argument form. The Activity goes by handle, while the string and the map
		/// become local references that are released in finally in the order they were created.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("showSingleFAQ", "(Landroid/app/Activity;Ljava/lang/String;Ljava/util/HashMap;)V", "")]
		public static void showSingleFAQ (global::Android.App.Activity p0, string p1, global::System.Collections.IDictionary p2)
		{
			if (id_showSingleFAQ_Landroid_app_Activity_Ljava_lang_String_Ljava_util_HashMap_ == IntPtr.Zero)
				id_showSingleFAQ_Landroid_app_Activity_Ljava_lang_String_Ljava_util_HashMap_ = JNIEnv.GetStaticMethodID (class_ref, "showSingleFAQ", "(Landroid/app/Activity;Ljava/lang/String;Ljava/util/HashMap;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p2);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showSingleFAQ_Landroid_app_Activity_Ljava_lang_String_Ljava_util_HashMap_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.TelmeriaDelegate']"
		[global::Android.Runtime.Register ("com/telmeria/Telmeria$TelmeriaDelegate", "", "Com.Telmeria.Telmeria/ITelmeriaDelegateInvoker")]
		public interface ITelmeriaDelegate : global::Android.Runtime.IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.TelmeriaDelegate']/method[@name='didReceiveNotification' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("didReceiveNotification", "(I)V", "GetDidReceiveNotification_IHandler:Com.Telmeria.Telmeria/ITelmeriaDelegateInvoker, Telmeria.Android")]
			void didReceiveNotification (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.TelmeriaDelegate']/method[@name='displayAttachmentFile' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
			[global::Android.Runtime.Register ("displayAttachmentFile", "(Ljava/io/File;)V", "GetDisplayAttachmentFile_Ljava_io_File_Handler:Com.Telmeria.Telmeria/ITelmeriaDelegateInvoker, Telmeria.Android")]
			void displayAttachmentFile (global::Java.IO.File p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.TelmeriaDelegate']/method[@name='telmeriaSessionBegan' and count(parameter)=0]"
			[global::Android.Runtime.Register ("telmeriaSessionBegan", "()V", "GetTelmeriaSessionBeganHandler:Com.Telmeria.Telmeria/ITelmeriaDelegateInvoker, Telmeria.Android")]
			void telmeriaSessionBegan ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.TelmeriaDelegate']/method[@name='telmeriaSessionEnded' and count(parameter)=0]"
			[global::Android.Runtime.Register ("telmeriaSessionEnded", "()V", "GetTelmeriaSessionEndedHandler:Com.Telmeria.Telmeria/ITelmeriaDelegateInvoker, Telmeria.Android")]
			void telmeriaSessionEnded ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.TelmeriaDelegate']/method[@name='newConversationStarted' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("newConversationStarted", "(Ljava/lang/String;)V", "GetNewConversationStarted_Ljava_lang_String_Handler:Com.Telmeria.Telmeria/ITelmeriaDelegateInvoker, Telmeria.Android")]
			void newConversationStarted (string p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.TelmeriaDelegate']/method[@name='userCompletedCustomerSatisfactionSurvey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("userCompletedCustomerSatisfactionSurvey", "(ILjava/lang/String;)V", "GetUserCompletedCustomerSatisfactionSurvey_ILjava_lang_String_Handler:Com.Telmeria.Telmeria/ITelmeriaDelegateInvoker, Telmeria.Android")]
			void userCompletedCustomerSatisfactionSurvey (int p0, string p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.TelmeriaDelegate']/method[@name='userRepliedToConversation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("userRepliedToConversation", "(Ljava/lang/String;)V", "GetUserRepliedToConversation_Ljava_lang_String_Handler:Com.Telmeria.Telmeria/ITelmeriaDelegateInvoker, Telmeria.Android")]
			void userRepliedToConversation (string p0);

		}

		[global::Android.Runtime.RegisterAttribute ("com/telmeria/Telmeria$TelmeriaDelegate", DoNotGenerateAcw=true)]
		internal partial class ITelmeriaDelegateInvoker : global::Java.Lang.Object, ITelmeriaDelegate {

			/// <summary>
			/// Resolved once when the type initializes; Validate compares every incoming handle
			/// against this interface class.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/telmeria/Telmeria$TelmeriaDelegate");

			/// <summary>
			/// This instance field hides the outer static class_ref inside this nested type, so
			/// every GetMethodID call here resolves against the wrapped object's own class. It is
			/// non-zero from the end of the constructor until Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the runtime's managed peer for the handle. The transfer flag decides whether
			/// that peer takes over the reference.
			/// </summary>
			public static ITelmeriaDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ITelmeriaDelegate> (handle, transfer);
			}

			/// <summary>
			/// Checks the handle with IsInstanceOf against the interface class. Any implementing
			/// class passes, and anything else throws with the object's Java class name in the
			/// message.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.telmeria.Telmeria.TelmeriaDelegate"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The global class reference is released before the base dispose, and zeroing it
				// afterwards makes a second Dispose call skip the delete instead of freeing the
				// same reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs inside the base constructor argument, so a handle of the wrong Java
			/// type throws InvalidCastException before this wrapper takes ownership of it or
			/// allocates any global reference.
			/// </summary>
			public ITelmeriaDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The object's runtime class is pinned as a global reference because a local
				// reference from GetObjectClass dies when the current native frame returns, while
				// this wrapper can outlive that frame. The local is deleted right after, so each
				// constructed invoker holds exactly one class reference.
				IntPtr local_ref = JNIEnv.GetObjectClass (base.Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Uses the instance's own runtime class rather than the interface class, so method IDs
			/// looked up through class_ref resolve against the concrete Java implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ITelmeriaDelegateInvoker); }
			}

			/// <summary>
			/// Stays null until the runtime asks for this handler. The handler's name is the one
			/// listed in the Register attribute on the interface method, which is how the runtime
			/// locates it.
			/// </summary>
			static Delegate cb_didReceiveNotification_I;
			#pragma warning disable 0169
			/// <summary>
			/// The marshalling delegate is built once and cached in a static field, so the same
			/// callable is handed to the runtime on every registration and stays reachable for as
			/// long as native code may call it.
			/// </summary>
			static Delegate GetDidReceiveNotification_IHandler ()
			{
				// The null check has no lock, so two threads on a first call may each build a
				// wrapper. The later assignment wins, and both wrap the same static method.
				if (cb_didReceiveNotification_I == null)
					cb_didReceiveNotification_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_DidReceiveNotification_I);
				return cb_didReceiveNotification_I;
			}

			/// <summary>
			/// Entry point invoked from Java; the first two parameters are the JNI environment and
			/// the receiving Java object, and the trailing int arrives unchanged from the Java
			/// call.
			/// </summary>
			static void n_DidReceiveNotification_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// DoNotTransfer is used because the callback arguments are references owned by the
				// calling Java frame; taking ownership here would delete a reference the Java side
				// still uses.
				ITelmeriaDelegate __this = global::Java.Lang.Object.GetObject<ITelmeriaDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Dispatches through the interface, so the managed implementation registered as
				// the peer runs. That may be a user class rather than this invoker.
				__this.didReceiveNotification (p0);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached per instance like class_ref, for the reason given at telmeriaSessionBegan.
			/// </summary>
			IntPtr id_didReceiveNotification_I;
			public void didReceiveNotification (int p0)
			{
				if (id_didReceiveNotification_I == IntPtr.Zero)
					id_didReceiveNotification_I = JNIEnv.GetMethodID (class_ref, "didReceiveNotification", "(I)V");
				// CallVoidMethod dispatches virtually on the object handle. The int is passed as a
				// JNI int without conversion.
				JNIEnv.CallVoidMethod  (base.Handle, id_didReceiveNotification_I, new JValue (p0));
			}

			/// <summary>
			/// Cached marshalling delegate for the File callback, filled on the first request.
			/// </summary>
			static Delegate cb_displayAttachmentFile_Ljava_io_File_;
			#pragma warning disable 0169
			/// <summary>
			/// The Action has three IntPtr parameters, environment, receiver and the File
			/// reference, matching the one-object-argument Java signature.
			/// </summary>
			static Delegate GetDisplayAttachmentFile_Ljava_io_File_Handler ()
			{
				if (cb_displayAttachmentFile_Ljava_io_File_ == null)
					cb_displayAttachmentFile_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DisplayAttachmentFile_Ljava_io_File_);
				return cb_displayAttachmentFile_Ljava_io_File_;
			}

			static void n_DisplayAttachmentFile_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ITelmeriaDelegate __this = global::Java.Lang.Object.GetObject<ITelmeriaDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The File wrapper borrows the caller's reference; keeping it past this call
				// depends on the wrapper's own reference handling, not on this callback.
				global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The handler receives a managed File wrapper, or null when the Java side passed a
				// null reference.
				__this.displayAttachmentFile (p0);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Zero until displayAttachmentFile is first called on this wrapper.
			/// </summary>
			IntPtr id_displayAttachmentFile_Ljava_io_File_;
			public void displayAttachmentFile (global::Java.IO.File p0)
			{
				if (id_displayAttachmentFile_Ljava_io_File_ == IntPtr.Zero)
					id_displayAttachmentFile_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "displayAttachmentFile", "(Ljava/io/File;)V");
				// The File is passed by handle, so no local reference is created or deleted.
				JNIEnv.CallVoidMethod  (base.Handle, id_displayAttachmentFile_Ljava_io_File_, new JValue (p0));
			}

			/// <summary>
			/// Cache for a callback that carries no arguments beyond the environment and the
			/// receiver.
			/// </summary>
			static Delegate cb_telmeriaSessionBegan;
			#pragma warning disable 0169
			static Delegate GetTelmeriaSessionBeganHandler ()
			{
				// The same lock-free first-use caching as the other handler getters.
				if (cb_telmeriaSessionBegan == null)
					cb_telmeriaSessionBegan = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TelmeriaSessionBegan);
				return cb_telmeriaSessionBegan;
			}

			static void n_TelmeriaSessionBegan (IntPtr jnienv, IntPtr native__this)
			{
				ITelmeriaDelegate __this = global::Java.Lang.Object.GetObject<ITelmeriaDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Forwards, with no arguments, to the managed implementation behind the Java
				// receiver.
				__this.telmeriaSessionBegan ();
			}
			#pragma warning restore 0169

			IntPtr id_telmeriaSessionBegan;
			public void telmeriaSessionBegan ()
			{
				// The method ID is resolved lazily and cached per instance, because class_ref is
				// the per-instance concrete class and an ID from one class cannot be assumed valid
				// for another.
				if (id_telmeriaSessionBegan == IntPtr.Zero)
					id_telmeriaSessionBegan = JNIEnv.GetMethodID (class_ref, "telmeriaSessionBegan", "()V");
				// Invokes the Java implementation, so calling this on a wrapper around a Java
				// object runs Java code rather than a managed override.
				JNIEnv.CallVoidMethod  (base.Handle, id_telmeriaSessionBegan);
			}

			/// <summary>
			/// Cache for the session-ended callback, filled the same way as the session-began one.
			/// </summary>
			static Delegate cb_telmeriaSessionEnded;
			#pragma warning disable 0169
			static Delegate GetTelmeriaSessionEndedHandler ()
			{
				// The Action takes only the environment and the receiver, matching the ()V
				// signature.
				if (cb_telmeriaSessionEnded == null)
					cb_telmeriaSessionEnded = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TelmeriaSessionEnded);
				return cb_telmeriaSessionEnded;
			}

			static void n_TelmeriaSessionEnded (IntPtr jnienv, IntPtr native__this)
			{
				ITelmeriaDelegate __this = global::Java.Lang.Object.GetObject<ITelmeriaDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Forwards with no arguments to the managed peer.
				__this.telmeriaSessionEnded ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID, for the same reason as id_telmeriaSessionBegan.
			/// </summary>
			IntPtr id_telmeriaSessionEnded;
			public void telmeriaSessionEnded ()
			{
				if (id_telmeriaSessionEnded == IntPtr.Zero)
					id_telmeriaSessionEnded = JNIEnv.GetMethodID (class_ref, "telmeriaSessionEnded", "()V");
				// Runs the Java implementation of the receiver's class.
				JNIEnv.CallVoidMethod  (base.Handle, id_telmeriaSessionEnded);
			}

			/// <summary>
			/// Cache for the new-conversation callback, filled on its first request.
			/// </summary>
			static Delegate cb_newConversationStarted_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetNewConversationStarted_Ljava_lang_String_Handler ()
			{
				// The third IntPtr is the Java String reference, which is turned into a managed
				// string before the handler runs.
				if (cb_newConversationStarted_Ljava_lang_String_ == null)
					cb_newConversationStarted_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_NewConversationStarted_Ljava_lang_String_);
				return cb_newConversationStarted_Ljava_lang_String_;
			}

			static void n_NewConversationStarted_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ITelmeriaDelegate __this = global::Java.Lang.Object.GetObject<ITelmeriaDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java string is copied into a managed string without taking ownership, so a
				// null Java reference reaches the handler as a null string.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.newConversationStarted (p0);
			}
			#pragma warning restore 0169

			IntPtr id_newConversationStarted_Ljava_lang_String_;
			public void newConversationStarted (string p0)
			{
				if (id_newConversationStarted_Ljava_lang_String_ == IntPtr.Zero)
					id_newConversationStarted_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "newConversationStarted", "(Ljava/lang/String;)V");
				// The managed-to-Java direction mirrors the static calls. The string becomes a
				// local reference, and finally releases it even when the Java method throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JNIEnv.CallVoidMethod  (base.Handle, id_newConversationStarted_Ljava_lang_String_, new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cache for the survey callback, whose delegate takes four parameters.
			/// </summary>
			static Delegate cb_userCompletedCustomerSatisfactionSurvey_ILjava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetUserCompletedCustomerSatisfactionSurvey_ILjava_lang_String_Handler ()
			{
				// The parameter order, environment, receiver, int, then string handle, matches the
				// (ILjava/lang/String;)V signature. The Action type arguments must keep that
				// order.
				if (cb_userCompletedCustomerSatisfactionSurvey_ILjava_lang_String_ == null)
					cb_userCompletedCustomerSatisfactionSurvey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_UserCompletedCustomerSatisfactionSurvey_ILjava_lang_String_);
				return cb_userCompletedCustomerSatisfactionSurvey_ILjava_lang_String_;
			}

			static void n_UserCompletedCustomerSatisfactionSurvey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				ITelmeriaDelegate __this = global::Java.Lang.Object.GetObject<ITelmeriaDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Only the string needs conversion. The int arrives as a plain value.
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.userCompletedCustomerSatisfactionSurvey (p0, p1);
			}
			#pragma warning restore 0169

			IntPtr id_userCompletedCustomerSatisfactionSurvey_ILjava_lang_String_;
			public void userCompletedCustomerSatisfactionSurvey (int p0, string p1)
			{
				if (id_userCompletedCustomerSatisfactionSurvey_ILjava_lang_String_ == IntPtr.Zero)
					id_userCompletedCustomerSatisfactionSurvey_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "userCompletedCustomerSatisfactionSurvey", "(ILjava/lang/String;)V");
				// Only the string argument needs a local reference. The int is passed by value.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					// The JValue order matches the Java parameter order: int first, then the
					// string.
					JNIEnv.CallVoidMethod  (base.Handle, id_userCompletedCustomerSatisfactionSurvey_ILjava_lang_String_, new JValue (p0), new JValue (native_p1));
				} finally {
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Cache for the reply callback, which has the same shape as the new-conversation
			/// callback.
			/// </summary>
			static Delegate cb_userRepliedToConversation_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetUserRepliedToConversation_Ljava_lang_String_Handler ()
			{
				if (cb_userRepliedToConversation_Ljava_lang_String_ == null)
					cb_userRepliedToConversation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UserRepliedToConversation_Ljava_lang_String_);
				return cb_userRepliedToConversation_Ljava_lang_String_;
			}

			static void n_UserRepliedToConversation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ITelmeriaDelegate __this = global::Java.Lang.Object.GetObject<ITelmeriaDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converted with DoNotTransfer, so the Java caller keeps its reference.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.userRepliedToConversation (p0);
			}
			#pragma warning restore 0169

			IntPtr id_userRepliedToConversation_Ljava_lang_String_;
			public void userRepliedToConversation (string p0)
			{
				if (id_userRepliedToConversation_Ljava_lang_String_ == IntPtr.Zero)
					id_userRepliedToConversation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "userRepliedToConversation", "(Ljava/lang/String;)V");
				// Created before the try so the finally block always has a reference to delete.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JNIEnv.CallVoidMethod  (base.Handle, id_userRepliedToConversation_Ljava_lang_String_, new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}

		/// <summary>
		/// Compile-time constants that mirror Java static fields. Each Register attribute names its
		/// Java field, and reading these constants makes no JNI call.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("HSCustomMetadataKey")]
		public const string HSCustomMetadataKey = (string) "hs-custom-metadata";
		/// <summary>
		/// HSIssueTagsKey and HSTagsKey hold the same string, so both names address the same key.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("HSIssueTagsKey")]
		public const string HSIssueTagsKey = (string) "hs-tags";
		[global::Android.Runtime.RegisterAttribute ("HSTagsKey")]
		public const string HSTagsKey = (string) "hs-tags";
		/// <summary>
		/// Because these are const, their values are copied into calling assemblies at compile
		/// time. A change here reaches those callers only after they are rebuilt.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("HSUserAcceptedTheSolution")]
		public const string HSUserAcceptedTheSolution = (string) "User accepted the solution";
		[global::Android.Runtime.RegisterAttribute ("HSUserRejectedTheSolution")]
		public const string HSUserRejectedTheSolution = (string) "User rejected the solution";
		[global::Android.Runtime.RegisterAttribute ("HSUserReviewedTheApp")]
		public const string HSUserReviewedTheApp = (string) "User reviewed the app";
		[global::Android.Runtime.RegisterAttribute ("HSUserSentScreenShot")]
		public const string HSUserSentScreenShot = (string) "User sent a screenshot";
		/// <summary>
		/// The managed name differs from the Java field name. The Register attribute is what links
		/// the two.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("JSON_PREFS")]
		public const string JsonPrefs = (string) "HSJsonData";
		/// <summary>
		/// The managed name Tag maps to the Java field TAG through the attribute.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("TAG")]
		public const string Tag = (string) "TelmeRiaDebug";
		/// <summary>
		/// A constant value, so reading it does not query the Java library at run time.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("libraryVersion")]
		public const string LibraryVersion = (string) "3.9.1";

		// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.HS_RATE_ALERT']"
		[global::Android.Runtime.Register ("com/telmeria/Telmeria$HS_RATE_ALERT", DoNotGenerateAcw=true)]
		public sealed class HS_RATE_ALERT : global::Java.Lang.Enum
		{


			/// <summary>
			/// Static slot for the CLOSE field ID, shared by all reads of Close. Each constant has
			/// its own slot because each field has its own ID.
			/// </summary>
			static IntPtr CLOSE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.HS_RATE_ALERT']/field[@name='CLOSE']"
			[global::Android.Runtime.Register ("CLOSE")]
			public static global::Com.Telmeria.Telmeria.HS_RATE_ALERT Close {
				get {
					// The field ID is cached after the first lookup; it is bound to the enum class
					// resolved through class_ref.
					if (CLOSE_jfieldId == IntPtr.Zero)
						CLOSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLOSE", "Lcom/telmeria/Telmeria$HS_RATE_ALERT;");
					// The static field is reread on each access; the wrapper takes the returned
					// local reference and the runtime maps it to a managed peer.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CLOSE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Telmeria.HS_RATE_ALERT> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The same lazy field-ID cache as CLOSE_jfieldId, for the FAIL constant.
			/// </summary>
			static IntPtr FAIL_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.HS_RATE_ALERT']/field[@name='FAIL']"
			[global::Android.Runtime.Register ("FAIL")]
			public static global::Com.Telmeria.Telmeria.HS_RATE_ALERT Fail {
				// Reads the Java static field on every access and returns the wrapper the runtime
				// maps to that reference.
				get {
					if (FAIL_jfieldId == IntPtr.Zero)
						FAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FAIL", "Lcom/telmeria/Telmeria$HS_RATE_ALERT;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FAIL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Telmeria.HS_RATE_ALERT> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID slot for FEEDBACK, zero until Feedback is first read.
			/// </summary>
			static IntPtr FEEDBACK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.HS_RATE_ALERT']/field[@name='FEEDBACK']"
			[global::Android.Runtime.Register ("FEEDBACK")]
			public static global::Com.Telmeria.Telmeria.HS_RATE_ALERT Feedback {
				get {
					if (FEEDBACK_jfieldId == IntPtr.Zero)
						FEEDBACK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FEEDBACK", "Lcom/telmeria/Telmeria$HS_RATE_ALERT;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FEEDBACK_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Telmeria.HS_RATE_ALERT> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID slot for SUCCESS, zero until Success is first read.
			/// </summary>
			static IntPtr SUCCESS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.HS_RATE_ALERT']/field[@name='SUCCESS']"
			[global::Android.Runtime.Register ("SUCCESS")]
			public static global::Com.Telmeria.Telmeria.HS_RATE_ALERT Success {
				get {
					if (SUCCESS_jfieldId == IntPtr.Zero)
						SUCCESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SUCCESS", "Lcom/telmeria/Telmeria$HS_RATE_ALERT;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SUCCESS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Telmeria.HS_RATE_ALERT> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Declared with new to hide the base enum class handle, so this type caches its own
			/// Java class and not the base one.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Hides the outer class_ref inside this enum, so the field and method lookups above
			/// resolve against the enum class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/telmeria/Telmeria$HS_RATE_ALERT", ref java_class_handle);
				}
			}

			/// <summary>
			/// The same handle as the static lookups, so dispatch and field access agree on the
			/// enum class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The type is sealed, so the reported type is always this enum.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (HS_RATE_ALERT); }
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			/// <summary>
			/// Zero until Values is first called, and reused after that.
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.HS_RATE_ALERT']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/telmeria/Telmeria$HS_RATE_ALERT;", "")]
			public static unsafe global::Com.Telmeria.Telmeria.HS_RATE_ALERT[] Values ()
			{
				// Resolved against the enum's class, since values is a static method declared on
				// the enum itself.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telmeria/Telmeria$HS_RATE_ALERT;");
				try {
					// values() returns a fresh Java array each time; GetArray copies its elements
					// into a new managed array, and the local array reference is released through
					// TransferLocalRef.
					return (global::Com.Telmeria.Telmeria.HS_RATE_ALERT[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telmeria.Telmeria.HS_RATE_ALERT));
				} finally {
				}
			}

			/// <summary>
			/// Instances come only from the Java enum constants through the runtime; there is no
			/// public constructor, so comparisons should use the constants returned by the static
			/// properties.
			/// </summary>
			internal HS_RATE_ALERT (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}


		// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.ENABLE_CONTACT_US']"
		[global::Android.Runtime.Register ("com/telmeria/Telmeria$ENABLE_CONTACT_US", DoNotGenerateAcw=true)]
		public sealed class ENABLE_CONTACT_US : global::Java.Lang.Enum
		{


			/// <summary>
			/// Static field ID slot for AFTER_VIEWING_FAQS, resolved against this enum's own class.
			/// </summary>
			static IntPtr AFTER_VIEWING_FAQS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.ENABLE_CONTACT_US']/field[@name='AFTER_VIEWING_FAQS']"
			[global::Android.Runtime.Register ("AFTER_VIEWING_FAQS")]
			public static global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US AfterViewingFaqs {
				get {
					// The first read resolves the field ID, and later reads reuse it.
					if (AFTER_VIEWING_FAQS_jfieldId == IntPtr.Zero)
						AFTER_VIEWING_FAQS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AFTER_VIEWING_FAQS", "Lcom/telmeria/Telmeria$ENABLE_CONTACT_US;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AFTER_VIEWING_FAQS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID slot for ALWAYS, zero until Always is first read.
			/// </summary>
			static IntPtr ALWAYS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.ENABLE_CONTACT_US']/field[@name='ALWAYS']"
			[global::Android.Runtime.Register ("ALWAYS")]
			public static global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US Always {
				get {
					if (ALWAYS_jfieldId == IntPtr.Zero)
						ALWAYS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALWAYS", "Lcom/telmeria/Telmeria$ENABLE_CONTACT_US;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALWAYS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID slot for NEVER, zero until Never is first read.
			/// </summary>
			static IntPtr NEVER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.ENABLE_CONTACT_US']/field[@name='NEVER']"
			[global::Android.Runtime.Register ("NEVER")]
			public static global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US Never {
				get {
					if (NEVER_jfieldId == IntPtr.Zero)
						NEVER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NEVER", "Lcom/telmeria/Telmeria$ENABLE_CONTACT_US;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NEVER_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Hides the inherited handle so the ENABLE_CONTACT_US lookup is cached separately from
			/// the HS_RATE_ALERT one and from the base enum.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Also hides the outer class_ref, so this enum's constants and values resolve against
			/// its own Java class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/telmeria/Telmeria$ENABLE_CONTACT_US", ref java_class_handle);
				}
			}

			/// <summary>
			/// The same cached handle as the lookups above.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The type is sealed, so the reported type is always this enum.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ENABLE_CONTACT_US); }
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			/// <summary>
			/// Zero until Values is first called on this enum.
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='Telmeria.ENABLE_CONTACT_US']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/telmeria/Telmeria$ENABLE_CONTACT_US;", "")]
			public static unsafe global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US[] Values ()
			{
				// Separate from HS_RATE_ALERT's id_values, because each enum's values method lives
				// on a different class.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telmeria/Telmeria$ENABLE_CONTACT_US;");
				try {
					// Element order follows the Java declaration order of the enum constants.
					return (global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telmeria.Telmeria.ENABLE_CONTACT_US));
				} finally {
				}
			}

			/// <summary>
			/// Created only by the runtime from an existing Java reference; the transfer flag sets
			/// whether this wrapper deletes that reference.
			/// </summary>
			internal ENABLE_CONTACT_US (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
