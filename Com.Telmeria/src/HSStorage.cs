/*
 * Lets managed code drive one instance of the Java class com/telmeria/HSStorage through JNI;
 * values live on the Java side and managed fields hold only cached handles. Each member resolves
 * its JNI method ID once into a static field, turns managed arguments into JValue entries (strings
 * become short-lived local references), calls the Java method on Handle and converts the result
 * back to a managed string, primitive or wrapper. The class reference and method IDs are shared by
 * all instances; Handle is per instance and must be set by a constructor before any other member
 * runs.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Lang;

namespace Com.Telmeria
{
	/// <summary>
	/// Binds this managed type to the existing Java class named in the attribute; DoNotGenerateAcw
	/// keeps the build from emitting a Java callable wrapper, so the Java class itself must be
	/// present at run time.
	/// </summary>
	[global::Android.Runtime.Register ("com/telmeria/HSStorage", DoNotGenerateAcw=true)]
	public sealed class HSStorage : global::Java.Lang.Object {
		/// <summary>
		/// Global class reference filled in by FindClass on first use and reused afterwards; it
		/// stays zero until class_ref is first read, which every member does before its first call.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base class whether this
		/// wrapper takes over javaReference and must release it, or only borrows it.
		/// </summary>
		internal HSStorage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static IntPtr class_ref {
			get {
				// FindClass with a ref cache looks the class up once, stores a global reference in
				// java_class_handle and returns that cached value on every later read.
				return JNIEnv.FindClass ("com/telmeria/HSStorage", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class this wrapper binds to the Java.Lang.Object base, so the base
		/// compares against this class rather than java.lang.Object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass; the pair must name the same class, or the
		/// base class would match the wrong managed type against the Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (HSStorage); }
		}

		/// <summary>
		/// Method ID of the Java constructor taking a Context; read only on the exact-type path
		/// below and cached so later instances skip the lookup.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		/// <summary>
		/// Records the JNI signature "(Landroid/content/Context;)V": one android.content.Context
		/// parameter and no return value, matching the strings passed to the create calls below.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		internal HSStorage (Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means this managed object is already bound to a Java instance, so
			// the constructor stops rather than create a second Java object and orphan one of
			// them.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A derived managed type needs its own Java peer class, so the instance is created
				// from the runtime type's class rather than from com/telmeria/HSStorage; otherwise
				// the Java object would not route overridden calls back to the managed subclass.
				if (((object) this).GetType () != typeof (HSStorage)) {
					// StartCreateInstance allocates a Java object of the runtime type's peer
					// class; TransferLocalRef makes SetHandle take over the returned local
					// reference instead of leaving it for the caller to delete.
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor only after SetHandle, so that any call the
					// constructor makes back into managed code finds this wrapper already bound to
					// its Java object.
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (p0));
					return;
				}

				// Unsynchronized lazy lookup; two threads racing here both store the same method
				// ID, so the only cost is a repeated lookup.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// On this path GetType() is HSStorage itself, so the Java object allocated belongs
				// to com/telmeria/HSStorage.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// Calls the Java constructor "<init>" on the freshly allocated object with the
				// cached ID; JValue carries the handle of p0, so the Java constructor receives the
				// same Context object the caller passed.
				JNIEnv.CallVoidMethod (Handle, id_ctor_Landroid_content_Context_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Zero until the first read; a JNI method ID stays valid while its class is loaded, so
		/// caching it in a static field spares a lookup by name on every later call.
		/// </summary>
		static IntPtr id_getActiveDownloads;
		protected Org.Json.JSONObject ActiveDownloads {
			// The JNI signature "()Lorg/json/JSONObject;" means no parameters and an
			// org.json.JSONObject result; this string and the one passed to GetMethodID must
			// agree.
			[Register ("getActiveDownloads", "()Lorg/json/JSONObject;", "GetGetActiveDownloadsHandler")]
			get {
				// Same lazy pattern as every member below: look up once, then reuse; nothing here
				// locks, and a race only repeats an identical lookup.
				if (id_getActiveDownloads == IntPtr.Zero)
					id_getActiveDownloads = JNIEnv.GetMethodID (class_ref, "getActiveDownloads", "()Lorg/json/JSONObject;");
				try {
					// CallObjectMethod returns a JNI local reference; GetObject with
					// TransferLocalRef wraps it in a managed JSONObject and takes over that
					// reference, so no DeleteLocalRef follows, and a null Java result gives null.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getActiveDownloads), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Has its own cached ID, apart from the getter's, because JNI identifies a method by name
		/// and signature together; "(Lorg/json/JSONObject;)V" takes one JSONObject and returns
		/// nothing.
		/// </summary>
		static IntPtr id_setActiveDownloads_Lorg_json_JSONObject_;
		protected void SetActiveDownloads (Org.Json.JSONObject p0)
		{
			if (id_setActiveDownloads_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setActiveDownloads_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setActiveDownloads", "(Lorg/json/JSONObject;)V");
			try {
				// JValue carries the handle of p0; the managed wrapper still owns that reference,
				// which is why, unlike the string setters, there is nothing to delete after the
				// call.
				JNIEnv.CallVoidMethod  (Handle, id_setActiveDownloads_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// The getter reaches Java on every read; the managed side keeps only this method ID, never
		/// the returned value.
		/// </summary>
		static IntPtr id_getApiKey;
		protected string ApiKey {
			// "()Ljava/lang/String;" returns a java.lang.String, which the body turns into a
			// managed string rather than a wrapper object.
			[Register ("getApiKey", "()Ljava/lang/String;", "GetGetApiKeyHandler")]
			get {
				if (id_getApiKey == IntPtr.Zero)
					id_getApiKey = JNIEnv.GetMethodID (class_ref, "getApiKey", "()Ljava/lang/String;");
				try {
					// GetString copies the returned Java string into a managed string and, under
					// TransferLocalRef, frees the local reference; a null Java result comes back
					// as null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApiKey), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached ID for the one-string setter "(Ljava/lang/String;)V"; the string setters below
		/// all follow this shape.
		/// </summary>
		static IntPtr id_setApiKey_Ljava_lang_String_;
		[Register ("setApiKey", "(Ljava/lang/String;)V", "")]
		public void SetApiKey (string p0)
		{
			if (id_setApiKey_Ljava_lang_String_ == IntPtr.Zero)
				id_setApiKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setApiKey", "(Ljava/lang/String;)V");
			// NewString builds a Java string from p0 and returns it as a local reference, which
			// counts against the current JNI frame until it is deleted.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The call receives the local reference through JValue; if it throws, the finally
				// block still runs, so the reference is released on both paths.
				JNIEnv.CallVoidMethod  (Handle, id_setApiKey_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				// Deleting the local reference frees only this native handle; a Java method that
				// kept the string holds it through its own reference, so the delete cannot pull it
				// away from Java.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Public, while most other JSONObject getters here are protected; the matching
		/// SetAppConfig is bound further down rather than beside it.
		/// </summary>
		static IntPtr id_getAppConfig;
		public Org.Json.JSONObject AppConfig {
			[Register ("getAppConfig", "()Lorg/json/JSONObject;", "GetGetAppConfigHandler")]
			get {
				if (id_getAppConfig == IntPtr.Zero)
					id_getAppConfig = JNIEnv.GetMethodID (class_ref, "getAppConfig", "()Lorg/json/JSONObject;");
				try {
					// Wraps the Java result under TransferLocalRef; the wrapper's Dispose releases
					// the reference early instead of waiting for the garbage collector.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getAppConfig), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected getter paired with the public SetAppId below, so other types can write the
		/// value through this wrapper but not read it back.
		/// </summary>
		static IntPtr id_getAppId;
		protected string AppId {
			[Register ("getAppId", "()Ljava/lang/String;", "GetGetAppIdHandler")]
			get {
				if (id_getAppId == IntPtr.Zero)
					id_getAppId = JNIEnv.GetMethodID (class_ref, "getAppId", "()Ljava/lang/String;");
				try {
					// A null Java string here becomes a null managed string, so callers must not
					// assume a non-null result.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAppId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached separately from the getter ID; each JNI signature needs its own method ID.
		/// </summary>
		static IntPtr id_setAppId_Ljava_lang_String_;
		[Register ("setAppId", "(Ljava/lang/String;)V", "")]
		public void SetAppId (string p0)
		{
			if (id_setAppId_Ljava_lang_String_ == IntPtr.Zero)
				id_setAppId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAppId", "(Ljava/lang/String;)V");
			// p0 may be null: NewString then yields a zero handle, and Java receives a null
			// reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setAppId_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				// The finally block pairs each NewString with a DeleteLocalRef, so repeated calls
				// on one thread do not grow the local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Getter for the value written by SetApplicationVersion; both forward straight to Java.
		/// </summary>
		static IntPtr id_getApplicationVersion;
		protected string ApplicationVersion {
			[Register ("getApplicationVersion", "()Ljava/lang/String;", "GetGetApplicationVersionHandler")]
			get {
				if (id_getApplicationVersion == IntPtr.Zero)
					id_getApplicationVersion = JNIEnv.GetMethodID (class_ref, "getApplicationVersion", "()Ljava/lang/String;");
				try {
					// The string crosses JNI as a copy, so changing the returned managed string
					// has no effect on the Java side.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Public setter; the getter above is protected.
		/// </summary>
		static IntPtr id_setApplicationVersion_Ljava_lang_String_;
		[Register ("setApplicationVersion", "(Ljava/lang/String;)V", "")]
		public void SetApplicationVersion (string p0)
		{
			if (id_setApplicationVersion_Ljava_lang_String_ == IntPtr.Zero)
				id_setApplicationVersion_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setApplicationVersion", "(Ljava/lang/String;)V");
			// Converts p0 before entering try, so only a successful conversion reaches the delete
			// in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setApplicationVersion_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Only a getter is bound for this array; it is changed through PushBreadCrumb and
		/// ClearBreadCrumbs and bounded through UpdateBreadCrumbsLimit, all further down.
		/// </summary>
		static IntPtr id_getBreadCrumbs;
		public Org.Json.JSONArray BreadCrumbs {
			[Register ("getBreadCrumbs", "()Lorg/json/JSONArray;", "GetGetBreadCrumbsHandler")]
			get {
				if (id_getBreadCrumbs == IntPtr.Zero)
					id_getBreadCrumbs = JNIEnv.GetMethodID (class_ref, "getBreadCrumbs", "()Lorg/json/JSONArray;");
				try {
					// Wraps the returned java.util-style JSONArray as Org.Json.JSONArray; a null
					// Java result gives null rather than an empty array.
					return Java.Lang.Object.GetObject<Org.Json.JSONArray> (JNIEnv.CallObjectMethod  (Handle, id_getBreadCrumbs), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Returns a boxed Java Integer, not a C# int, so three outcomes are possible: a value, or
		/// null when the Java method returns null.
		/// </summary>
		static IntPtr id_getBreadCrumbsLimit;
		protected Java.Lang.Integer BreadCrumbsLimit {
			[Register ("getBreadCrumbsLimit", "()Ljava/lang/Integer;", "GetGetBreadCrumbsLimitHandler")]
			get {
				if (id_getBreadCrumbsLimit == IntPtr.Zero)
					id_getBreadCrumbsLimit = JNIEnv.GetMethodID (class_ref, "getBreadCrumbsLimit", "()Ljava/lang/Integer;");
				try {
					// To get an int, null-check the wrapper and call IntValue(); reading it before
					// that check would throw on a null result.
					return Java.Lang.Object.GetObject<Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getBreadCrumbsLimit), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected getter and setter pair for a JSONObject held on the Java side.
		/// </summary>
		static IntPtr id_getCSatDraft;
		protected Org.Json.JSONObject CSatDraft {
			[Register ("getCSatDraft", "()Lorg/json/JSONObject;", "GetGetCSatDraftHandler")]
			get {
				if (id_getCSatDraft == IntPtr.Zero)
					id_getCSatDraft = JNIEnv.GetMethodID (class_ref, "getCSatDraft", "()Lorg/json/JSONObject;");
				try {
					// Each read returns a fresh managed wrapper around whatever JSONObject Java
					// hands back at that moment.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getCSatDraft), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// "(Lorg/json/JSONObject;)V": one JSONObject argument, no result.
		/// </summary>
		static IntPtr id_setCSatDraft_Lorg_json_JSONObject_;
		protected void SetCSatDraft (Org.Json.JSONObject p0)
		{
			if (id_setCSatDraft_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setCSatDraft_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setCSatDraft", "(Lorg/json/JSONObject;)V");
			try {
				// Passing null sends a null reference to Java; what that means there is decided by
				// the Java method.
				JNIEnv.CallVoidMethod  (Handle, id_setCSatDraft_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Whole-object getter; per-entry changes go through AddToCachedAttachmentFiles and
		/// RemoveFromCachedAttachmentFiles below, which call other Java methods.
		/// </summary>
		static IntPtr id_getCachedAttachmentFiles;
		protected Org.Json.JSONObject CachedAttachmentFiles {
			[Register ("getCachedAttachmentFiles", "()Lorg/json/JSONObject;", "GetGetCachedAttachmentFilesHandler")]
			get {
				if (id_getCachedAttachmentFiles == IntPtr.Zero)
					id_getCachedAttachmentFiles = JNIEnv.GetMethodID (class_ref, "getCachedAttachmentFiles", "()Lorg/json/JSONObject;");
				try {
					// The result is a Java-backed JSONObject, so its methods such as getString
					// also run through JNI.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getCachedAttachmentFiles), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Whole-object setter paired with the getter above, both protected.
		/// </summary>
		static IntPtr id_setCachedAttachmentFiles_Lorg_json_JSONObject_;
		protected void SetCachedAttachmentFiles (Org.Json.JSONObject p0)
		{
			if (id_setCachedAttachmentFiles_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setCachedAttachmentFiles_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setCachedAttachmentFiles", "(Lorg/json/JSONObject;)V");
			try {
				// JSONObject arguments need no conversion step, so the try guards only the call.
				JNIEnv.CallVoidMethod  (Handle, id_setCachedAttachmentFiles_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Protected getter while SetConfig is public.
		/// </summary>
		static IntPtr id_getConfig;
		protected Org.Json.JSONObject Config {
			[Register ("getConfig", "()Lorg/json/JSONObject;", "GetGetConfigHandler")]
			get {
				if (id_getConfig == IntPtr.Zero)
					id_getConfig = JNIEnv.GetMethodID (class_ref, "getConfig", "()Lorg/json/JSONObject;");
				try {
					// Same wrap-and-own pattern as the other JSONObject getters.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getConfig), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records "(Lorg/json/JSONObject;)V" for the public setter.
		/// </summary>
		static IntPtr id_setConfig_Lorg_json_JSONObject_;
		[Register ("setConfig", "(Lorg/json/JSONObject;)V", "")]
		public void SetConfig (Org.Json.JSONObject p0)
		{
			if (id_setConfig_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setConfig_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setConfig", "(Lorg/json/JSONObject;)V");
			try {
				// Hands the JSONObject handle to Java; the managed wrapper keeps its own
				// reference.
				JNIEnv.CallVoidMethod  (Handle, id_setConfig_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Reads the Context back from the Java object; the constructor is the only member here
		/// that supplies one.
		/// </summary>
		static IntPtr id_getContext;
		public Android.Content.Context Context {
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				if (id_getContext == IntPtr.Zero)
					id_getContext = JNIEnv.GetMethodID (class_ref, "getContext", "()Landroid/content/Context;");
				try {
					// GetObject first looks for an existing managed peer of the returned Java
					// object and creates a new Android.Content.Context wrapper only when none is
					// registered.
					return Java.Lang.Object.GetObject<Android.Content.Context> (JNIEnv.CallObjectMethod  (Handle, id_getContext), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Public string getter paired with SetConversationPrefillText.
		/// </summary>
		static IntPtr id_getConversationPrefillText;
		public string ConversationPrefillText {
			[Register ("getConversationPrefillText", "()Ljava/lang/String;", "GetGetConversationPrefillTextHandler")]
			get {
				if (id_getConversationPrefillText == IntPtr.Zero)
					id_getConversationPrefillText = JNIEnv.GetMethodID (class_ref, "getConversationPrefillText", "()Ljava/lang/String;");
				try {
					// Returns null when Java returns a null string.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConversationPrefillText), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_setConversationPrefillText_Ljava_lang_String_;
		/// <summary>
		/// Public setter without a Register attribute; the JNI name and signature come only from
		/// the GetMethodID call inside.
		/// </summary>
		public void SetConversationPrefillText (string p0)
		{
			if (id_setConversationPrefillText_Ljava_lang_String_ == IntPtr.Zero)
				id_setConversationPrefillText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setConversationPrefillText", "(Ljava/lang/String;)V");
			// One local reference created and released per call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setConversationPrefillText_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Public JSONObject getter paired with SetCustomMetaData.
		/// </summary>
		static IntPtr id_getCustomMetaData;
		public Org.Json.JSONObject CustomMetaData {
			[Register ("getCustomMetaData", "()Lorg/json/JSONObject;", "GetGetCustomMetaDataHandler")]
			get {
				if (id_getCustomMetaData == IntPtr.Zero)
					id_getCustomMetaData = JNIEnv.GetMethodID (class_ref, "getCustomMetaData", "()Lorg/json/JSONObject;");
				try {
					// Wrapper takes over the local reference returned by CallObjectMethod.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getCustomMetaData), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records the signature of the public setter; it must match the GetMethodID string below.
		/// </summary>
		static IntPtr id_setCustomMetaData_Lorg_json_JSONObject_;
		[Register ("setCustomMetaData", "(Lorg/json/JSONObject;)V", "")]
		public void SetCustomMetaData (Org.Json.JSONObject p0)
		{
			if (id_setCustomMetaData_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setCustomMetaData_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setCustomMetaData", "(Lorg/json/JSONObject;)V");
			try {
				// Hands the caller's JSONObject handle to Java without conversion.
				JNIEnv.CallVoidMethod  (Handle, id_setCustomMetaData_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Read-only here; the flag is written through the argument-free SetDBFlag and UnsetDBFlag
		/// further down.
		/// </summary>
		static IntPtr id_getDBFlag;
		protected Java.Lang.Boolean DBFlag {
			[Register ("getDBFlag", "()Ljava/lang/Boolean;", "GetGetDBFlagHandler")]
			get {
				if (id_getDBFlag == IntPtr.Zero)
					id_getDBFlag = JNIEnv.GetMethodID (class_ref, "getDBFlag", "()Ljava/lang/Boolean;");
				try {
					// A Java Boolean wrapper has three states, true, false and null; check for
					// null before calling BooleanValue().
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getDBFlag), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected getter and setter pair for a string held by Java.
		/// </summary>
		static IntPtr id_getDeviceIdentifier;
		protected string DeviceIdentifier {
			[Register ("getDeviceIdentifier", "()Ljava/lang/String;", "GetGetDeviceIdentifierHandler")]
			get {
				if (id_getDeviceIdentifier == IntPtr.Zero)
					id_getDeviceIdentifier = JNIEnv.GetMethodID (class_ref, "getDeviceIdentifier", "()Ljava/lang/String;");
				try {
					// GetString releases the local reference as part of the conversion.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceIdentifier), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected string setter; the pattern is the same as the public ones.
		/// </summary>
		static IntPtr id_setDeviceIdentifier_Ljava_lang_String_;
		protected void SetDeviceIdentifier (string p0)
		{
			if (id_setDeviceIdentifier_Ljava_lang_String_ == IntPtr.Zero)
				id_setDeviceIdentifier_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDeviceIdentifier", "(Ljava/lang/String;)V");
			// Local reference for p0, released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setDeviceIdentifier_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Public string getter paired with the public SetDeviceToken.
		/// </summary>
		static IntPtr id_getDeviceToken;
		public string DeviceToken {
			[Register ("getDeviceToken", "()Ljava/lang/String;", "GetGetDeviceTokenHandler")]
			get {
				if (id_getDeviceToken == IntPtr.Zero)
					id_getDeviceToken = JNIEnv.GetMethodID (class_ref, "getDeviceToken", "()Ljava/lang/String;");
				try {
					// Converted to a managed string; null passes through as null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceToken), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records "(Ljava/lang/String;)V" for the public setter.
		/// </summary>
		static IntPtr id_setDeviceToken_Ljava_lang_String_;
		[Register ("setDeviceToken", "(Ljava/lang/String;)V", "")]
		public void SetDeviceToken (string p0)
		{
			if (id_setDeviceToken_Ljava_lang_String_ == IntPtr.Zero)
				id_setDeviceToken_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDeviceToken", "(Ljava/lang/String;)V");
			// NewString before try; DeleteLocalRef in finally after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setDeviceToken_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Protected getter; the setter SetDomain below is public.
		/// </summary>
		static IntPtr id_getDomain;
		protected string Domain {
			[Register ("getDomain", "()Ljava/lang/String;", "GetGetDomainHandler")]
			get {
				if (id_getDomain == IntPtr.Zero)
					id_getDomain = JNIEnv.GetMethodID (class_ref, "getDomain", "()Ljava/lang/String;");
				try {
					// Returns a managed copy of the Java string.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDomain), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records the setter's JNI signature.
		/// </summary>
		static IntPtr id_setDomain_Ljava_lang_String_;
		[Register ("setDomain", "(Ljava/lang/String;)V", "")]
		public void SetDomain (string p0)
		{
			if (id_setDomain_Ljava_lang_String_ == IntPtr.Zero)
				id_setDomain_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDomain", "(Ljava/lang/String;)V");
			// One string, one local reference, one delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setDomain_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Whole-object getter; single entries go through AddToDownloadedFiles-style methods below
		/// with matching names.
		/// </summary>
		static IntPtr id_getDownloadedAttachmentFiles;
		protected Org.Json.JSONObject DownloadedAttachmentFiles {
			[Register ("getDownloadedAttachmentFiles", "()Lorg/json/JSONObject;", "GetGetDownloadedAttachmentFilesHandler")]
			get {
				if (id_getDownloadedAttachmentFiles == IntPtr.Zero)
					id_getDownloadedAttachmentFiles = JNIEnv.GetMethodID (class_ref, "getDownloadedAttachmentFiles", "()Lorg/json/JSONObject;");
				try {
					// Wraps the Java result; null stays null.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getDownloadedAttachmentFiles), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected whole-object setter.
		/// </summary>
		static IntPtr id_setDownloadedAttachmentFiles_Lorg_json_JSONObject_;
		protected void SetDownloadedAttachmentFiles (Org.Json.JSONObject p0)
		{
			if (id_setDownloadedAttachmentFiles_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setDownloadedAttachmentFiles_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setDownloadedAttachmentFiles", "(Lorg/json/JSONObject;)V");
			try {
				// Passes the JSONObject handle directly.
				JNIEnv.CallVoidMethod  (Handle, id_setDownloadedAttachmentFiles_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Whole-object getter for image entries; AddToDownloadedImageFiles and
		/// RemoveFromDownloadedImageFiles work per key.
		/// </summary>
		static IntPtr id_getDownloadedImageFiles;
		protected Org.Json.JSONObject DownloadedImageFiles {
			[Register ("getDownloadedImageFiles", "()Lorg/json/JSONObject;", "GetGetDownloadedImageFilesHandler")]
			get {
				if (id_getDownloadedImageFiles == IntPtr.Zero)
					id_getDownloadedImageFiles = JNIEnv.GetMethodID (class_ref, "getDownloadedImageFiles", "()Lorg/json/JSONObject;");
				try {
					// Same wrap-and-own conversion as the other JSONObject getters.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getDownloadedImageFiles), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected whole-object setter for image entries.
		/// </summary>
		static IntPtr id_setDownloadedImageFiles_Lorg_json_JSONObject_;
		protected void SetDownloadedImageFiles (Org.Json.JSONObject p0)
		{
			if (id_setDownloadedImageFiles_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setDownloadedImageFiles_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setDownloadedImageFiles", "(Lorg/json/JSONObject;)V");
			try {
				// No conversion needed for a JSONObject argument.
				JNIEnv.CallVoidMethod  (Handle, id_setDownloadedImageFiles_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Whole-object getter for thumbnail entries; per-key methods appear below.
		/// </summary>
		static IntPtr id_getDownloadedThumbnailFiles;
		protected Org.Json.JSONObject DownloadedThumbnailFiles {
			[Register ("getDownloadedThumbnailFiles", "()Lorg/json/JSONObject;", "GetGetDownloadedThumbnailFilesHandler")]
			get {
				if (id_getDownloadedThumbnailFiles == IntPtr.Zero)
					id_getDownloadedThumbnailFiles = JNIEnv.GetMethodID (class_ref, "getDownloadedThumbnailFiles", "()Lorg/json/JSONObject;");
				try {
					// The returned wrapper owns its local reference.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getDownloadedThumbnailFiles), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected whole-object setter for thumbnail entries.
		/// </summary>
		static IntPtr id_setDownloadedThumbnailFiles_Lorg_json_JSONObject_;
		protected void SetDownloadedThumbnailFiles (Org.Json.JSONObject p0)
		{
			if (id_setDownloadedThumbnailFiles_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setDownloadedThumbnailFiles_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setDownloadedThumbnailFiles", "(Lorg/json/JSONObject;)V");
			try {
				// Passes the caller's JSONObject handle through.
				JNIEnv.CallVoidMethod  (Handle, id_setDownloadedThumbnailFiles_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Public string getter paired with SetEmail.
		/// </summary>
		static IntPtr id_getEmail;
		public string Email {
			[Register ("getEmail", "()Ljava/lang/String;", "GetGetEmailHandler")]
			get {
				if (id_getEmail == IntPtr.Zero)
					id_getEmail = JNIEnv.GetMethodID (class_ref, "getEmail", "()Ljava/lang/String;");
				try {
					// Null Java string becomes null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getEmail), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records the setter's JNI signature.
		/// </summary>
		static IntPtr id_setEmail_Ljava_lang_String_;
		[Register ("setEmail", "(Ljava/lang/String;)V", "")]
		public void SetEmail (string p0)
		{
			if (id_setEmail_Ljava_lang_String_ == IntPtr.Zero)
				id_setEmail_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEmail", "(Ljava/lang/String;)V");
			// Local reference for p0, deleted after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setEmail_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Public Boolean getter; the result may be null as well as true or false.
		/// </summary>
		static IntPtr id_getEnableFullPrivacy;
		public Java.Lang.Boolean EnableFullPrivacy {
			[Register ("getEnableFullPrivacy", "()Ljava/lang/Boolean;", "GetGetEnableFullPrivacyHandler")]
			get {
				if (id_getEnableFullPrivacy == IntPtr.Zero)
					id_getEnableFullPrivacy = JNIEnv.GetMethodID (class_ref, "getEnableFullPrivacy", "()Ljava/lang/Boolean;");
				try {
					// Returns a Java.Lang.Boolean wrapper, not a bool.
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getEnableFullPrivacy), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Takes a boxed Java Boolean, so callers wrap a bool first, for example with
		/// Java.Lang.Boolean.True.
		/// </summary>
		static IntPtr id_setEnableFullPrivacy_Ljava_lang_Boolean_;
		[Register ("setEnableFullPrivacy", "(Ljava/lang/Boolean;)V", "")]
		public void SetEnableFullPrivacy (Java.Lang.Boolean p0)
		{
			if (id_setEnableFullPrivacy_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setEnableFullPrivacy_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setEnableFullPrivacy", "(Ljava/lang/Boolean;)V");
			try {
				// JValue carries the wrapper's handle; the wrapper keeps ownership.
				JNIEnv.CallVoidMethod  (Handle, id_setEnableFullPrivacy_Ljava_lang_Boolean_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Whole-object getter; single keys are read and written through GetEtag and SetEtag
		/// further down.
		/// </summary>
		static IntPtr id_getEtags;
		protected Org.Json.JSONObject Etags {
			[Register ("getEtags", "()Lorg/json/JSONObject;", "GetGetEtagsHandler")]
			get {
				if (id_getEtags == IntPtr.Zero)
					id_getEtags = JNIEnv.GetMethodID (class_ref, "getEtags", "()Lorg/json/JSONObject;");
				try {
					// Wraps the Java JSONObject result.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getEtags), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Read-only here; entries are added through StoreFailedApiCall below.
		/// </summary>
		static IntPtr id_getFailedApiCalls;
		protected Org.Json.JSONObject FailedApiCalls {
			[Register ("getFailedApiCalls", "()Lorg/json/JSONObject;", "GetGetFailedApiCallsHandler")]
			get {
				if (id_getFailedApiCalls == IntPtr.Zero)
					id_getFailedApiCalls = JNIEnv.GetMethodID (class_ref, "getFailedApiCalls", "()Lorg/json/JSONObject;");
				try {
					// Wrapper takes over the local reference.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getFailedApiCalls), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected Boolean getter and setter pair.
		/// </summary>
		static IntPtr id_getForeground;
		protected Java.Lang.Boolean Foreground {
			[Register ("getForeground", "()Ljava/lang/Boolean;", "GetGetForegroundHandler")]
			get {
				if (id_getForeground == IntPtr.Zero)
					id_getForeground = JNIEnv.GetMethodID (class_ref, "getForeground", "()Ljava/lang/Boolean;");
				try {
					// Null-check before calling BooleanValue() on the result.
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getForeground), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected setter taking a boxed Boolean.
		/// </summary>
		static IntPtr id_setForeground_Ljava_lang_Boolean_;
		protected void SetForeground (Java.Lang.Boolean p0)
		{
			if (id_setForeground_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setForeground_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setForeground", "(Ljava/lang/Boolean;)V");
			try {
				// Passes the Boolean wrapper's handle.
				JNIEnv.CallVoidMethod  (Handle, id_setForeground_Ljava_lang_Boolean_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Public string getter paired with SetForegroundIssue.
		/// </summary>
		static IntPtr id_getForegroundIssue;
		public string ForegroundIssue {
			[Register ("getForegroundIssue", "()Ljava/lang/String;", "GetGetForegroundIssueHandler")]
			get {
				if (id_getForegroundIssue == IntPtr.Zero)
					id_getForegroundIssue = JNIEnv.GetMethodID (class_ref, "getForegroundIssue", "()Ljava/lang/String;");
				try {
					// Returns a managed copy, or null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getForegroundIssue), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Public setter without a Register attribute.
		/// </summary>
		static IntPtr id_setForegroundIssue_Ljava_lang_String_;
		public void SetForegroundIssue (string p0)
		{
			if (id_setForegroundIssue_Ljava_lang_String_ == IntPtr.Zero)
				id_setForegroundIssue_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setForegroundIssue", "(Ljava/lang/String;)V");
			// One local reference created for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setForegroundIssue_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Public Boolean getter paired with SetHideNameAndEmail.
		/// </summary>
		static IntPtr id_getHideNameAndEmail;
		public Java.Lang.Boolean HideNameAndEmail {
			[Register ("getHideNameAndEmail", "()Ljava/lang/Boolean;", "GetGetHideNameAndEmailHandler")]
			get {
				if (id_getHideNameAndEmail == IntPtr.Zero)
					id_getHideNameAndEmail = JNIEnv.GetMethodID (class_ref, "getHideNameAndEmail", "()Ljava/lang/Boolean;");
				try {
					// Result may be null.
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getHideNameAndEmail), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records "(Ljava/lang/Boolean;)V", a boxed Boolean argument.
		/// </summary>
		static IntPtr id_setHideNameAndEmail_Ljava_lang_Boolean_;
		[Register ("setHideNameAndEmail", "(Ljava/lang/Boolean;)V", "")]
		public void SetHideNameAndEmail (Java.Lang.Boolean p0)
		{
			if (id_setHideNameAndEmail_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setHideNameAndEmail_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setHideNameAndEmail", "(Ljava/lang/Boolean;)V");
			try {
				// Passes the wrapper's handle directly.
				JNIEnv.CallVoidMethod  (Handle, id_setHideNameAndEmail_Ljava_lang_Boolean_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Protected string getter and setter pair.
		/// </summary>
		static IntPtr id_getIdentity;
		protected string Identity {
			[Register ("getIdentity", "()Ljava/lang/String;", "GetGetIdentityHandler")]
			get {
				if (id_getIdentity == IntPtr.Zero)
					id_getIdentity = JNIEnv.GetMethodID (class_ref, "getIdentity", "()Ljava/lang/String;");
				try {
					// Null stays null in the conversion.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getIdentity), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected string setter.
		/// </summary>
		static IntPtr id_setIdentity_Ljava_lang_String_;
		protected void SetIdentity (string p0)
		{
			if (id_setIdentity_Ljava_lang_String_ == IntPtr.Zero)
				id_setIdentity_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setIdentity", "(Ljava/lang/String;)V");
			// Local reference for p0, released in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setIdentity_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Public Boolean getter paired with SetIsConversationShowing.
		/// </summary>
		static IntPtr id_getIsConversationShowing;
		public Java.Lang.Boolean IsConversationShowing {
			[Register ("getIsConversationShowing", "()Ljava/lang/Boolean;", "GetGetIsConversationShowingHandler")]
			get {
				if (id_getIsConversationShowing == IntPtr.Zero)
					id_getIsConversationShowing = JNIEnv.GetMethodID (class_ref, "getIsConversationShowing", "()Ljava/lang/Boolean;");
				try {
					// Returns a Java.Lang.Boolean wrapper that may be null.
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getIsConversationShowing), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records the boxed-Boolean setter signature.
		/// </summary>
		static IntPtr id_setIsConversationShowing_Ljava_lang_Boolean_;
		[Register ("setIsConversationShowing", "(Ljava/lang/Boolean;)V", "")]
		public void SetIsConversationShowing (Java.Lang.Boolean p0)
		{
			if (id_setIsConversationShowing_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setIsConversationShowing_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setIsConversationShowing", "(Ljava/lang/Boolean;)V");
			try {
				// Passes the Boolean wrapper's handle.
				JNIEnv.CallVoidMethod  (Handle, id_setIsConversationShowing_Ljava_lang_Boolean_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Uses the primitive signature "()Z", unlike the Boolean-object getters, so the result is
		/// a plain bool.
		/// </summary>
		static IntPtr id_isTelmeriaBrandingDisabled;
		public bool IsTelmeriaBrandingDisabled {
			[Register ("isTelmeriaBrandingDisabled", "()Z", "GetIsTelmeriaBrandingDisabledHandler")]
			get {
				if (id_isTelmeriaBrandingDisabled == IntPtr.Zero)
					id_isTelmeriaBrandingDisabled = JNIEnv.GetMethodID (class_ref, "isTelmeriaBrandingDisabled", "()Z");
				try {
					// CallBooleanMethod returns the jboolean as a bool directly; no reference is
					// created, so there is nothing to release and no null case.
					return JNIEnv.CallBooleanMethod (Handle, id_isTelmeriaBrandingDisabled);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected JSONObject getter and setter pair.
		/// </summary>
		static IntPtr id_getIssueCSatStates;
		protected Org.Json.JSONObject IssueCSatStates {
			[Register ("getIssueCSatStates", "()Lorg/json/JSONObject;", "GetGetIssueCSatStatesHandler")]
			get {
				if (id_getIssueCSatStates == IntPtr.Zero)
					id_getIssueCSatStates = JNIEnv.GetMethodID (class_ref, "getIssueCSatStates", "()Lorg/json/JSONObject;");
				try {
					// Wraps the Java result.
					return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getIssueCSatStates), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected whole-object setter.
		/// </summary>
		static IntPtr id_setIssueCSatStates_Lorg_json_JSONObject_;
		protected void SetIssueCSatStates (Org.Json.JSONObject p0)
		{
			if (id_setIssueCSatStates_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setIssueCSatStates_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setIssueCSatStates", "(Lorg/json/JSONObject;)V");
			try {
				// Passes the JSONObject handle through.
				JNIEnv.CallVoidMethod  (Handle, id_setIssueCSatStates_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Primitive int getter, signature "()I".
		/// </summary>
		static IntPtr id_getLaunchReviewCounter;
		protected int LaunchReviewCounter {
			[Register ("getLaunchReviewCounter", "()I", "GetGetLaunchReviewCounterHandler")]
			get {
				if (id_getLaunchReviewCounter == IntPtr.Zero)
					id_getLaunchReviewCounter = JNIEnv.GetMethodID (class_ref, "getLaunchReviewCounter", "()I");
				try {
					// CallIntMethod returns the jint directly, so, unlike the boxed Integer
					// getters, no null case and no reference to release.
					return JNIEnv.CallIntMethod (Handle, id_getLaunchReviewCounter);
				} finally {
				}
			}
		}

		/// <summary>
		/// Setter "(I)V": the int travels by value inside the JValue.
		/// </summary>
		static IntPtr id_setLaunchReviewCounter_I;
		protected void SetLaunchReviewCounter (int p0)
		{
			if (id_setLaunchReviewCounter_I == IntPtr.Zero)
				id_setLaunchReviewCounter_I = JNIEnv.GetMethodID (class_ref, "setLaunchReviewCounter", "(I)V");
			try {
				// No local references; a primitive needs no cleanup.
				JNIEnv.CallVoidMethod  (Handle, id_setLaunchReviewCounter_I, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Protected getter; SetLibraryVersion below is public.
		/// </summary>
		static IntPtr id_getLibraryVersion;
		protected string LibraryVersion {
			[Register ("getLibraryVersion", "()Ljava/lang/String;", "GetGetLibraryVersionHandler")]
			get {
				if (id_getLibraryVersion == IntPtr.Zero)
					id_getLibraryVersion = JNIEnv.GetMethodID (class_ref, "getLibraryVersion", "()Ljava/lang/String;");
				try {
					// Managed copy of the Java string, or null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getLibraryVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records the public setter's signature.
		/// </summary>
		static IntPtr id_setLibraryVersion_Ljava_lang_String_;
		[Register ("setLibraryVersion", "(Ljava/lang/String;)V", "")]
		public void SetLibraryVersion (string p0)
		{
			if (id_setLibraryVersion_Ljava_lang_String_ == IntPtr.Zero)
				id_setLibraryVersion_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLibraryVersion", "(Ljava/lang/String;)V");
			// Local reference for p0, deleted in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setLibraryVersion_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Protected string getter and setter pair.
		/// </summary>
		static IntPtr id_getLoginIdentifier;
		protected string LoginIdentifier {
			[Register ("getLoginIdentifier", "()Ljava/lang/String;", "GetGetLoginIdentifierHandler")]
			get {
				if (id_getLoginIdentifier == IntPtr.Zero)
					id_getLoginIdentifier = JNIEnv.GetMethodID (class_ref, "getLoginIdentifier", "()Ljava/lang/String;");
				try {
					// Null stays null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getLoginIdentifier), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected string setter.
		/// </summary>
		static IntPtr id_setLoginIdentifier_Ljava_lang_String_;
		protected void SetLoginIdentifier (string p0)
		{
			if (id_setLoginIdentifier_Ljava_lang_String_ == IntPtr.Zero)
				id_setLoginIdentifier_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLoginIdentifier", "(Ljava/lang/String;)V");
			// One NewString, one DeleteLocalRef.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setLoginIdentifier_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Public Boolean getter; may return null.
		/// </summary>
		static IntPtr id_getRequireEmail;
		public Java.Lang.Boolean RequireEmail {
			[Register ("getRequireEmail", "()Ljava/lang/Boolean;", "GetGetRequireEmailHandler")]
			get {
				if (id_getRequireEmail == IntPtr.Zero)
					id_getRequireEmail = JNIEnv.GetMethodID (class_ref, "getRequireEmail", "()Ljava/lang/Boolean;");
				try {
					// Java.Lang.Boolean wrapper result.
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getRequireEmail), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records the boxed-Boolean setter signature.
		/// </summary>
		static IntPtr id_setRequireEmail_Ljava_lang_Boolean_;
		[Register ("setRequireEmail", "(Ljava/lang/Boolean;)V", "")]
		public void SetRequireEmail (Java.Lang.Boolean p0)
		{
			if (id_setRequireEmail_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setRequireEmail_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setRequireEmail", "(Ljava/lang/Boolean;)V");
			try {
				// Passes the wrapper's handle.
				JNIEnv.CallVoidMethod  (Handle, id_setRequireEmail_Ljava_lang_Boolean_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Primitive int getter "()I" paired with SetReviewCounter.
		/// </summary>
		static IntPtr id_getReviewCounter;
		protected int ReviewCounter {
			[Register ("getReviewCounter", "()I", "GetGetReviewCounterHandler")]
			get {
				if (id_getReviewCounter == IntPtr.Zero)
					id_getReviewCounter = JNIEnv.GetMethodID (class_ref, "getReviewCounter", "()I");
				try {
					// Returns the jint directly.
					return JNIEnv.CallIntMethod (Handle, id_getReviewCounter);
				} finally {
				}
			}
		}

		/// <summary>
		/// Setter "(I)V"; the int is passed by value.
		/// </summary>
		static IntPtr id_setReviewCounter_I;
		protected void SetReviewCounter (int p0)
		{
			if (id_setReviewCounter_I == IntPtr.Zero)
				id_setReviewCounter_I = JNIEnv.GetMethodID (class_ref, "setReviewCounter", "(I)V");
			try {
				// No references to release.
				JNIEnv.CallVoidMethod  (Handle, id_setReviewCounter_I, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Primitive int getter with no int setter; the argument-free SetReviewed and EnableReview
		/// further down call other Java methods.
		/// </summary>
		static IntPtr id_getReviewed;
		protected int Reviewed {
			[Register ("getReviewed", "()I", "GetGetReviewedHandler")]
			get {
				if (id_getReviewed == IntPtr.Zero)
					id_getReviewed = JNIEnv.GetMethodID (class_ref, "getReviewed", "()I");
				try {
					// Returns the jint directly.
					return JNIEnv.CallIntMethod (Handle, id_getReviewed);
				} finally {
				}
			}
		}

		/// <summary>
		/// Public Boolean getter paired with SetScreenShotDraft.
		/// </summary>
		static IntPtr id_getScreenShotDraft;
		public Java.Lang.Boolean ScreenShotDraft {
			[Register ("getScreenShotDraft", "()Ljava/lang/Boolean;", "GetGetScreenShotDraftHandler")]
			get {
				if (id_getScreenShotDraft == IntPtr.Zero)
					id_getScreenShotDraft = JNIEnv.GetMethodID (class_ref, "getScreenShotDraft", "()Ljava/lang/Boolean;");
				try {
					// Result may be null.
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getScreenShotDraft), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Public setter without a Register attribute.
		/// </summary>
		static IntPtr id_setScreenShotDraft_Ljava_lang_Boolean_;
		public void SetScreenShotDraft (Java.Lang.Boolean p0)
		{
			if (id_setScreenShotDraft_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setScreenShotDraft_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setScreenShotDraft", "(Ljava/lang/Boolean;)V");
			try {
				// Passes the Boolean wrapper's handle.
				JNIEnv.CallVoidMethod  (Handle, id_setScreenShotDraft_Ljava_lang_Boolean_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Public string getter paired with SetSdkLanguage.
		/// </summary>
		static IntPtr id_getSdkLanguage;
		public string SdkLanguage {
			[Register ("getSdkLanguage", "()Ljava/lang/String;", "GetGetSdkLanguageHandler")]
			get {
				if (id_getSdkLanguage == IntPtr.Zero)
					id_getSdkLanguage = JNIEnv.GetMethodID (class_ref, "getSdkLanguage", "()Ljava/lang/String;");
				try {
					// Managed copy or null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSdkLanguage), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Public string setter.
		/// </summary>
		static IntPtr id_setSdkLanguage_Ljava_lang_String_;
		public void SetSdkLanguage (string p0)
		{
			if (id_setSdkLanguage_Ljava_lang_String_ == IntPtr.Zero)
				id_setSdkLanguage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSdkLanguage", "(Ljava/lang/String;)V");
			// Local reference for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setSdkLanguage_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Protected string getter and setter pair.
		/// </summary>
		static IntPtr id_getSdkType;
		protected string SdkType {
			[Register ("getSdkType", "()Ljava/lang/String;", "GetGetSdkTypeHandler")]
			get {
				if (id_getSdkType == IntPtr.Zero)
					id_getSdkType = JNIEnv.GetMethodID (class_ref, "getSdkType", "()Ljava/lang/String;");
				try {
					// Null stays null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSdkType), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected string setter.
		/// </summary>
		static IntPtr id_setSdkType_Ljava_lang_String_;
		protected void SetSdkType (string p0)
		{
			if (id_setSdkType_Ljava_lang_String_ == IntPtr.Zero)
				id_setSdkType_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSdkType", "(Ljava/lang/String;)V");
			// NewString before try, delete in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setSdkType_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns a boxed Java Float, so null is possible; call FloatValue() after a null check.
		/// </summary>
		static IntPtr id_getServerTimeDelta;
		protected Java.Lang.Float ServerTimeDelta {
			[Register ("getServerTimeDelta", "()Ljava/lang/Float;", "GetGetServerTimeDeltaHandler")]
			get {
				if (id_getServerTimeDelta == IntPtr.Zero)
					id_getServerTimeDelta = JNIEnv.GetMethodID (class_ref, "getServerTimeDelta", "()Ljava/lang/Float;");
				try {
					// Wraps the Java Float result.
					return Java.Lang.Object.GetObject<Java.Lang.Float> (JNIEnv.CallObjectMethod  (Handle, id_getServerTimeDelta), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Takes a boxed Float, for example new Java.Lang.Float(1.5f).
		/// </summary>
		static IntPtr id_setServerTimeDelta_Ljava_lang_Float_;
		protected void SetServerTimeDelta (Java.Lang.Float p0)
		{
			if (id_setServerTimeDelta_Ljava_lang_Float_ == IntPtr.Zero)
				id_setServerTimeDelta_Ljava_lang_Float_ = JNIEnv.GetMethodID (class_ref, "setServerTimeDelta", "(Ljava/lang/Float;)V");
			try {
				// Passes the Float wrapper's handle.
				JNIEnv.CallVoidMethod  (Handle, id_setServerTimeDelta_Ljava_lang_Float_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Public Boolean getter paired with SetShowSearchOnNewConversation.
		/// </summary>
		static IntPtr id_getShowSearchOnNewConversation;
		public Java.Lang.Boolean ShowSearchOnNewConversation {
			[Register ("getShowSearchOnNewConversation", "()Ljava/lang/Boolean;", "GetGetShowSearchOnNewConversationHandler")]
			get {
				if (id_getShowSearchOnNewConversation == IntPtr.Zero)
					id_getShowSearchOnNewConversation = JNIEnv.GetMethodID (class_ref, "getShowSearchOnNewConversation", "()Ljava/lang/Boolean;");
				try {
					// Result may be null.
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getShowSearchOnNewConversation), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records the boxed-Boolean setter signature.
		/// </summary>
		static IntPtr id_setShowSearchOnNewConversation_Ljava_lang_Boolean_;
		[Register ("setShowSearchOnNewConversation", "(Ljava/lang/Boolean;)V", "")]
		public void SetShowSearchOnNewConversation (Java.Lang.Boolean p0)
		{
			if (id_setShowSearchOnNewConversation_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setShowSearchOnNewConversation_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setShowSearchOnNewConversation", "(Ljava/lang/Boolean;)V");
			try {
				// Passes the wrapper's handle.
				JNIEnv.CallVoidMethod  (Handle, id_setShowSearchOnNewConversation_Ljava_lang_Boolean_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Protected JSONArray getter and setter pair.
		/// </summary>
		static IntPtr id_getStoredFiles;
		protected Org.Json.JSONArray StoredFiles {
			[Register ("getStoredFiles", "()Lorg/json/JSONArray;", "GetGetStoredFilesHandler")]
			get {
				if (id_getStoredFiles == IntPtr.Zero)
					id_getStoredFiles = JNIEnv.GetMethodID (class_ref, "getStoredFiles", "()Lorg/json/JSONArray;");
				try {
					// Wraps the Java JSONArray result.
					return Java.Lang.Object.GetObject<Org.Json.JSONArray> (JNIEnv.CallObjectMethod  (Handle, id_getStoredFiles), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Signature "(Lorg/json/JSONArray;)V": one JSONArray argument.
		/// </summary>
		static IntPtr id_setStoredFiles_Lorg_json_JSONArray_;
		protected void SetStoredFiles (Org.Json.JSONArray p0)
		{
			if (id_setStoredFiles_Lorg_json_JSONArray_ == IntPtr.Zero)
				id_setStoredFiles_Lorg_json_JSONArray_ = JNIEnv.GetMethodID (class_ref, "setStoredFiles", "(Lorg/json/JSONArray;)V");
			try {
				// Passes the array's handle directly.
				JNIEnv.CallVoidMethod  (Handle, id_setStoredFiles_Lorg_json_JSONArray_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Protected Boolean getter and setter pair.
		/// </summary>
		static IntPtr id_getSwapComplete;
		protected Java.Lang.Boolean SwapComplete {
			[Register ("getSwapComplete", "()Ljava/lang/Boolean;", "GetGetSwapCompleteHandler")]
			get {
				if (id_getSwapComplete == IntPtr.Zero)
					id_getSwapComplete = JNIEnv.GetMethodID (class_ref, "getSwapComplete", "()Ljava/lang/Boolean;");
				try {
					// Null-check before BooleanValue().
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getSwapComplete), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected boxed-Boolean setter.
		/// </summary>
		static IntPtr id_setSwapComplete_Ljava_lang_Boolean_;
		protected void SetSwapComplete (Java.Lang.Boolean p0)
		{
			if (id_setSwapComplete_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setSwapComplete_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setSwapComplete", "(Ljava/lang/Boolean;)V");
			try {
				// Passes the wrapper's handle.
				JNIEnv.CallVoidMethod  (Handle, id_setSwapComplete_Ljava_lang_Boolean_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// A plain string on both sides, not a System.Guid; no parsing happens here.
		/// </summary>
		static IntPtr id_getUUID;
		protected string UUID {
			[Register ("getUUID", "()Ljava/lang/String;", "GetGetUUIDHandler")]
			get {
				if (id_getUUID == IntPtr.Zero)
					id_getUUID = JNIEnv.GetMethodID (class_ref, "getUUID", "()Ljava/lang/String;");
				try {
					// Managed copy or null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getUUID), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Protected string setter.
		/// </summary>
		static IntPtr id_setUUID_Ljava_lang_String_;
		protected void SetUUID (string p0)
		{
			if (id_setUUID_Ljava_lang_String_ == IntPtr.Zero)
				id_setUUID_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setUUID", "(Ljava/lang/String;)V");
			// Local reference for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setUUID_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Public string getter paired with SetUsername.
		/// </summary>
		static IntPtr id_getUsername;
		public string Username {
			[Register ("getUsername", "()Ljava/lang/String;", "GetGetUsernameHandler")]
			get {
				if (id_getUsername == IntPtr.Zero)
					id_getUsername = JNIEnv.GetMethodID (class_ref, "getUsername", "()Ljava/lang/String;");
				try {
					// Null stays null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getUsername), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Records the public setter's signature.
		/// </summary>
		static IntPtr id_setUsername_Ljava_lang_String_;
		[Register ("setUsername", "(Ljava/lang/String;)V", "")]
		public void SetUsername (string p0)
		{
			if (id_setUsername_Ljava_lang_String_ == IntPtr.Zero)
				id_setUsername_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setUsername", "(Ljava/lang/String;)V");
			// One local reference per call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_setUsername_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Takes a JSONObject and a JSONArray, both already Java-backed, so no argument needs
		/// converting or releasing.
		/// </summary>
		static IntPtr id_addMessages_Lorg_json_JSONObject_Lorg_json_JSONArray_;
		[Register ("addMessages", "(Lorg/json/JSONObject;Lorg/json/JSONArray;)V", "")]
		public void AddMessages (Org.Json.JSONObject p0, Org.Json.JSONArray p1)
		{
			if (id_addMessages_Lorg_json_JSONObject_Lorg_json_JSONArray_ == IntPtr.Zero)
				id_addMessages_Lorg_json_JSONObject_Lorg_json_JSONArray_ = JNIEnv.GetMethodID (class_ref, "addMessages", "(Lorg/json/JSONObject;Lorg/json/JSONArray;)V");
			try {
				// The two JValues follow the signature order: object first, array second; swapping
				// them would mismatch the JNI signature.
				JNIEnv.CallVoidMethod  (Handle, id_addMessages_Lorg_json_JSONObject_Lorg_json_JSONArray_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// Two-string method "(Ljava/lang/String;Ljava/lang/String;)V"; RemoveFromActiveDownloads
		/// and IsDownloadActive below take a single string.
		/// </summary>
		static IntPtr id_addToActiveDownloads_Ljava_lang_String_Ljava_lang_String_;
		[Register ("addToActiveDownloads", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public void AddToActiveDownloads (string p0, string p1)
		{
			if (id_addToActiveDownloads_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addToActiveDownloads_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addToActiveDownloads", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each string gets its own local reference; both are created before the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_addToActiveDownloads_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both references are deleted in finally, in creation order, whether or not the
				// call throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Two-string adder without a Register attribute; RemoveFromCachedAttachmentFiles below
		/// takes one string.
		/// </summary>
		static IntPtr id_addToCachedAttachmentFiles_Ljava_lang_String_Ljava_lang_String_;
		public void AddToCachedAttachmentFiles (string p0, string p1)
		{
			if (id_addToCachedAttachmentFiles_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addToCachedAttachmentFiles_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addToCachedAttachmentFiles", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Argument order p0 then p1 matches the JNI signature.
				JNIEnv.CallVoidMethod  (Handle, id_addToCachedAttachmentFiles_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Releases both local references after the call.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Records the signature; this class binds no whole-object getter for the generic entries,
		/// only this adder, a remover and GetFilePathForGenericAttachment.
		/// </summary>
		static IntPtr id_addToDownloadedGenericFiles_Ljava_lang_String_Ljava_lang_String_;
		[Register ("addToDownloadedGenericFiles", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public void AddToDownloadedGenericFiles (string p0, string p1)
		{
			if (id_addToDownloadedGenericFiles_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addToDownloadedGenericFiles_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addToDownloadedGenericFiles", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Passes both converted strings in order.
				JNIEnv.CallVoidMethod  (Handle, id_addToDownloadedGenericFiles_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Two deletes for two NewString calls.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Two-string adder for image entries.
		/// </summary>
		static IntPtr id_addToDownloadedImageFiles_Ljava_lang_String_Ljava_lang_String_;
		public void AddToDownloadedImageFiles (string p0, string p1)
		{
			if (id_addToDownloadedImageFiles_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addToDownloadedImageFiles_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addToDownloadedImageFiles", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// p0 then p1, as the signature requires.
				JNIEnv.CallVoidMethod  (Handle, id_addToDownloadedImageFiles_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both local references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Two-string adder for thumbnail entries.
		/// </summary>
		static IntPtr id_addToDownloadedThumbnailFiles_Ljava_lang_String_Ljava_lang_String_;
		public void AddToDownloadedThumbnailFiles (string p0, string p1)
		{
			if (id_addToDownloadedThumbnailFiles_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addToDownloadedThumbnailFiles_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addToDownloadedThumbnailFiles", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Argument order follows the signature.
				JNIEnv.CallVoidMethod  (Handle, id_addToDownloadedThumbnailFiles_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both local references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Records a two-string method with no result.
		/// </summary>
		static IntPtr id_clearAndUpdateActiveConversation_Ljava_lang_String_Ljava_lang_String_;
		[Register ("clearAndUpdateActiveConversation", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public void ClearAndUpdateActiveConversation (string p0, string p1)
		{
			if (id_clearAndUpdateActiveConversation_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_clearAndUpdateActiveConversation_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clearAndUpdateActiveConversation", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Both converted strings are passed in the order p0, p1.
				JNIEnv.CallVoidMethod  (Handle, id_clearAndUpdateActiveConversation_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Releases both references.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Argument-free "()V" method; nothing is converted or released.
		/// </summary>
		static IntPtr id_clearBreadCrumbs;
		[Register ("clearBreadCrumbs", "()V", "")]
		protected void ClearBreadCrumbs ()
		{
			if (id_clearBreadCrumbs == IntPtr.Zero)
				id_clearBreadCrumbs = JNIEnv.GetMethodID (class_ref, "clearBreadCrumbs", "()V");
			try {
				// Only the cached method ID and Handle are needed.
				JNIEnv.CallVoidMethod  (Handle, id_clearBreadCrumbs);
			} finally {
			}
		}

		/// <summary>
		/// Protected argument-free method, signature "()V".
		/// </summary>
		static IntPtr id_clearDatabase;
		[Register ("clearDatabase", "()V", "")]
		protected void ClearDatabase ()
		{
			if (id_clearDatabase == IntPtr.Zero)
				id_clearDatabase = JNIEnv.GetMethodID (class_ref, "clearDatabase", "()V");
			try {
				// No arguments, no result, no cleanup.
				JNIEnv.CallVoidMethod  (Handle, id_clearDatabase);
			} finally {
			}
		}

		/// <summary>
		/// Takes one string and returns nothing.
		/// </summary>
		static IntPtr id_clearNotification_Ljava_lang_String_;
		public void ClearNotification (string p0)
		{
			if (id_clearNotification_Ljava_lang_String_ == IntPtr.Zero)
				id_clearNotification_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clearNotification", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Local reference passed, then deleted in finally.
				JNIEnv.CallVoidMethod  (Handle, id_clearNotification_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Protected argument-free method; LoadIndex, ReadIndex and StoreIndex below call other
		/// Java methods with related names.
		/// </summary>
		static IntPtr id_deleteIndex;
		[Register ("deleteIndex", "()V", "")]
		protected void DeleteIndex ()
		{
			if (id_deleteIndex == IntPtr.Zero)
				id_deleteIndex = JNIEnv.GetMethodID (class_ref, "deleteIndex", "()V");
			try {
				// No arguments or result.
				JNIEnv.CallVoidMethod  (Handle, id_deleteIndex);
			} finally {
			}
		}

		/// <summary>
		/// Protected argument-free method.
		/// </summary>
		static IntPtr id_enableReview;
		[Register ("enableReview", "()V", "")]
		protected void EnableReview ()
		{
			if (id_enableReview == IntPtr.Zero)
				id_enableReview = JNIEnv.GetMethodID (class_ref, "enableReview", "()V");
			try {
				// No arguments or result.
				JNIEnv.CallVoidMethod  (Handle, id_enableReview);
			} finally {
			}
		}

		/// <summary>
		/// String in, string out: "(Ljava/lang/String;)Ljava/lang/String;".
		/// </summary>
		static IntPtr id_getActiveConversation_Ljava_lang_String_;
		public string GetActiveConversation (string p0)
		{
			if (id_getActiveConversation_Ljava_lang_String_ == IntPtr.Zero)
				id_getActiveConversation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getActiveConversation", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The return expression, including GetString, finishes before finally runs, so
				// p0's reference is deleted only after the result has been copied.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getActiveConversation_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns a boxed Integer that may be null; call IntValue() after a null check.
		/// </summary>
		static IntPtr id_getActiveNotifCnt_Ljava_lang_String_;
		public Java.Lang.Integer GetActiveNotifCnt (string p0)
		{
			if (id_getActiveNotifCnt_Ljava_lang_String_ == IntPtr.Zero)
				id_getActiveNotifCnt_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getActiveNotifCnt", "(Ljava/lang/String;)Ljava/lang/Integer;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Wraps the Java Integer; the argument's local reference is released afterwards in
				// finally.
				return Java.Lang.Object.GetObject<Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getActiveNotifCnt_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns a Java.Lang.String wrapper rather than a managed string; call ToString() to get
		/// a C# string.
		/// </summary>
		static IntPtr id_getArchivedConversation_Ljava_lang_String_;
		public Java.Lang.String GetArchivedConversation (string p0)
		{
			if (id_getArchivedConversation_Ljava_lang_String_ == IntPtr.Zero)
				id_getArchivedConversation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getArchivedConversation", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// GetObject wraps the result as Java.Lang.String instead of copying it with
				// GetString, so the wrapper owns a Java reference.
				return Java.Lang.Object.GetObject<Java.Lang.String> (JNIEnv.CallObjectMethod  (Handle, id_getArchivedConversation_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// String in, string out; StoreConversationDetail below is the matching two-string writer.
		/// </summary>
		static IntPtr id_getConversationDetail_Ljava_lang_String_;
		public string GetConversationDetail (string p0)
		{
			if (id_getConversationDetail_Ljava_lang_String_ == IntPtr.Zero)
				id_getConversationDetail_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getConversationDetail", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Managed copy of the result, or null.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConversationDetail_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// String in, string out; SetConversationScreenshot below writes with two strings.
		/// </summary>
		static IntPtr id_getConversationScreenshot_Ljava_lang_String_;
		public string GetConversationScreenshot (string p0)
		{
			if (id_getConversationScreenshot_Ljava_lang_String_ == IntPtr.Zero)
				id_getConversationScreenshot_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getConversationScreenshot", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Result converted before the argument's reference is deleted.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConversationScreenshot_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Reads one entry by key; the whole collection is the protected Etags property.
		/// </summary>
		static IntPtr id_getEtag_Ljava_lang_String_;
		public string GetEtag (string p0)
		{
			if (id_getEtag_Ljava_lang_String_ == IntPtr.Zero)
				id_getEtag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getEtag", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Managed copy of the result, or null.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getEtag_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// One-string overload; its method ID is cached apart from the two-string overload below,
		/// since the signatures differ.
		/// </summary>
		static IntPtr id_getFailedMessages_Ljava_lang_String_;
		public Org.Json.JSONArray GetFailedMessages (string p0)
		{
			if (id_getFailedMessages_Ljava_lang_String_ == IntPtr.Zero)
				id_getFailedMessages_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFailedMessages", "(Ljava/lang/String;)Lorg/json/JSONArray;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Wraps the returned JSONArray; null stays null.
				return Java.Lang.Object.GetObject<Org.Json.JSONArray> (JNIEnv.CallObjectMethod  (Handle, id_getFailedMessages_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Two-string overload with its own cached ID and signature
		/// "(Ljava/lang/String;Ljava/lang/String;)Lorg/json/JSONArray;".
		/// </summary>
		static IntPtr id_getFailedMessages_Ljava_lang_String_Ljava_lang_String_;
		[Register ("getFailedMessages", "(Ljava/lang/String;Ljava/lang/String;)Lorg/json/JSONArray;", "")]
		public Org.Json.JSONArray GetFailedMessages (string p0, string p1)
		{
			if (id_getFailedMessages_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_getFailedMessages_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFailedMessages", "(Ljava/lang/String;Ljava/lang/String;)Lorg/json/JSONArray;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Passes p0 then p1, wraps the JSONArray result.
				return Java.Lang.Object.GetObject<Org.Json.JSONArray> (JNIEnv.CallObjectMethod  (Handle, id_getFailedMessages_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both argument references released after the result is wrapped.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// String in, string out.
		/// </summary>
		static IntPtr id_getFilePathForGenericAttachment_Ljava_lang_String_;
		public string GetFilePathForGenericAttachment (string p0)
		{
			if (id_getFilePathForGenericAttachment_Ljava_lang_String_ == IntPtr.Zero)
				id_getFilePathForGenericAttachment_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFilePathForGenericAttachment", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Managed copy of the returned path string, or null.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFilePathForGenericAttachment_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// String in, string out.
		/// </summary>
		static IntPtr id_getFilePathForImage_Ljava_lang_String_;
		public string GetFilePathForImage (string p0)
		{
			if (id_getFilePathForImage_Ljava_lang_String_ == IntPtr.Zero)
				id_getFilePathForImage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFilePathForImage", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Null stays null.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFilePathForImage_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// String in, string out.
		/// </summary>
		static IntPtr id_getFilePathForThumbnail_Ljava_lang_String_;
		public string GetFilePathForThumbnail (string p0)
		{
			if (id_getFilePathForThumbnail_Ljava_lang_String_ == IntPtr.Zero)
				id_getFilePathForThumbnail_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFilePathForThumbnail", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Result copied before the argument reference is deleted.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFilePathForThumbnail_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns a primitive int, "(Ljava/lang/String;)I", so there is no null case.
		/// </summary>
		static IntPtr id_getIssuePushCount_Ljava_lang_String_;
		public int GetIssuePushCount (string p0)
		{
			if (id_getIssuePushCount_Ljava_lang_String_ == IntPtr.Zero)
				id_getIssuePushCount_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getIssuePushCount", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// CallIntMethod returns the jint directly; only the string argument needs
				// releasing.
				return JNIEnv.CallIntMethod (Handle, id_getIssuePushCount_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// String in, string out; SetIssuesTs below writes with two strings.
		/// </summary>
		static IntPtr id_getIssuesTs_Ljava_lang_String_;
		public string GetIssuesTs (string p0)
		{
			if (id_getIssuesTs_Ljava_lang_String_ == IntPtr.Zero)
				id_getIssuesTs_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getIssuesTs", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Managed copy or null.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getIssuesTs_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Reads a JSONObject by key; SetNotifications below writes one.
		/// </summary>
		static IntPtr id_getNotifications_Ljava_lang_String_;
		public Org.Json.JSONObject GetNotifications (string p0)
		{
			if (id_getNotifications_Ljava_lang_String_ == IntPtr.Zero)
				id_getNotifications_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNotifications", "(Ljava/lang/String;)Lorg/json/JSONObject;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Wraps the JSONObject result.
				return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getNotifications_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns the Java java.util.List wrapped as IList&lt;Java.Lang.String&gt;; elements are
		/// Java string wrappers, not C# strings.
		/// </summary>
		static IntPtr id_getOpenConversations_Ljava_lang_String_;
		public IList<Java.Lang.String> GetOpenConversations (string p0)
		{
			if (id_getOpenConversations_Ljava_lang_String_ == IntPtr.Zero)
				id_getOpenConversations_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getOpenConversations", "(Ljava/lang/String;)Ljava/util/List;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// JavaList.FromJniHandle takes over the local reference; reads on the list go
				// through JNI to the Java list.
				return JavaList<Java.Lang.String>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getOpenConversations_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// String in, string out; StoreReply below is the two-string writer.
		/// </summary>
		static IntPtr id_getReply_Ljava_lang_String_;
		public string GetReply (string p0)
		{
			if (id_getReply_Ljava_lang_String_ == IntPtr.Zero)
				id_getReply_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getReply", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Managed copy or null.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getReply_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Primitive boolean result, "(Ljava/lang/String;)Z", so no null case.
		/// </summary>
		static IntPtr id_isDownloadActive_Ljava_lang_String_;
		public bool IsDownloadActive (string p0)
		{
			if (id_isDownloadActive_Ljava_lang_String_ == IntPtr.Zero)
				id_isDownloadActive_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isDownloadActive", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// CallBooleanMethod returns the jboolean directly.
				return JNIEnv.CallBooleanMethod (Handle, id_isDownloadActive_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Protected argument-free method.
		/// </summary>
		static IntPtr id_loadIndex;
		[Register ("loadIndex", "()V", "")]
		protected void LoadIndex ()
		{
			if (id_loadIndex == IntPtr.Zero)
				id_loadIndex = JNIEnv.GetMethodID (class_ref, "loadIndex", "()V");
			try {
				// No arguments or result.
				JNIEnv.CallVoidMethod  (Handle, id_loadIndex);
			} finally {
			}
		}

		/// <summary>
		/// Two JSONArrays in, one JSONArray out; neither argument needs conversion.
		/// </summary>
		static IntPtr id_mergeMessages_Lorg_json_JSONArray_Lorg_json_JSONArray_;
		public Org.Json.JSONArray MergeMessages (Org.Json.JSONArray p0, Org.Json.JSONArray p1)
		{
			if (id_mergeMessages_Lorg_json_JSONArray_Lorg_json_JSONArray_ == IntPtr.Zero)
				id_mergeMessages_Lorg_json_JSONArray_Lorg_json_JSONArray_ = JNIEnv.GetMethodID (class_ref, "mergeMessages", "(Lorg/json/JSONArray;Lorg/json/JSONArray;)Lorg/json/JSONArray;");
			try {
				// Passes p0 then p1 and wraps the returned array.
				return Java.Lang.Object.GetObject<Org.Json.JSONArray> (JNIEnv.CallObjectMethod  (Handle, id_mergeMessages_Lorg_json_JSONArray_Lorg_json_JSONArray_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// One-string overload with its own cached ID.
		/// </summary>
		static IntPtr id_popFailedMessage_Ljava_lang_String_;
		public Org.Json.JSONObject PopFailedMessage (string p0)
		{
			if (id_popFailedMessage_Ljava_lang_String_ == IntPtr.Zero)
				id_popFailedMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "popFailedMessage", "(Ljava/lang/String;)Lorg/json/JSONObject;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Wraps the returned JSONObject; null stays null.
				return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_popFailedMessage_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Two-string overload; signature differs only in the second string.
		/// </summary>
		static IntPtr id_popFailedMessage_Ljava_lang_String_Ljava_lang_String_;
		public Org.Json.JSONObject PopFailedMessage (string p0, string p1)
		{
			if (id_popFailedMessage_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_popFailedMessage_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "popFailedMessage", "(Ljava/lang/String;Ljava/lang/String;)Lorg/json/JSONObject;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Passes both strings in order and wraps the result.
				return Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_popFailedMessage_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both references released after wrapping.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// One string in, no result.
		/// </summary>
		static IntPtr id_pushBreadCrumb_Ljava_lang_String_;
		public void PushBreadCrumb (string p0)
		{
			if (id_pushBreadCrumb_Ljava_lang_String_ == IntPtr.Zero)
				id_pushBreadCrumb_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "pushBreadCrumb", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Local reference passed, then released.
				JNIEnv.CallVoidMethod  (Handle, id_pushBreadCrumb_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Records "()Ljava/util/HashMap;": returns a java.util.HashMap.
		/// </summary>
		static IntPtr id_readIndex;
		[Register ("readIndex", "()Ljava/util/HashMap;", "")]
		protected System.Collections.IDictionary ReadIndex ()
		{
			if (id_readIndex == IntPtr.Zero)
				id_readIndex = JNIEnv.GetMethodID (class_ref, "readIndex", "()Ljava/util/HashMap;");
			try {
				// JavaDictionary.FromJniHandle wraps the HashMap as a non-generic IDictionary and
				// takes over the local reference; lookups go through JNI.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_readIndex), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Removes by a single key string; the adder above takes two strings.
		/// </summary>
		static IntPtr id_removeFromActiveDownloads_Ljava_lang_String_;
		public void RemoveFromActiveDownloads (string p0)
		{
			if (id_removeFromActiveDownloads_Ljava_lang_String_ == IntPtr.Zero)
				id_removeFromActiveDownloads_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeFromActiveDownloads", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Local reference passed, then deleted.
				JNIEnv.CallVoidMethod  (Handle, id_removeFromActiveDownloads_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Single-string remover paired with AddToCachedAttachmentFiles.
		/// </summary>
		static IntPtr id_removeFromCachedAttachmentFiles_Ljava_lang_String_;
		public void RemoveFromCachedAttachmentFiles (string p0)
		{
			if (id_removeFromCachedAttachmentFiles_Ljava_lang_String_ == IntPtr.Zero)
				id_removeFromCachedAttachmentFiles_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeFromCachedAttachmentFiles", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Same one-reference pattern.
				JNIEnv.CallVoidMethod  (Handle, id_removeFromCachedAttachmentFiles_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Single-string remover paired with AddToDownloadedGenericFiles.
		/// </summary>
		static IntPtr id_removeFromDownloadedGenericFiles_Ljava_lang_String_;
		public void RemoveFromDownloadedGenericFiles (string p0)
		{
			if (id_removeFromDownloadedGenericFiles_Ljava_lang_String_ == IntPtr.Zero)
				id_removeFromDownloadedGenericFiles_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeFromDownloadedGenericFiles", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One reference created and deleted.
				JNIEnv.CallVoidMethod  (Handle, id_removeFromDownloadedGenericFiles_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Single-string remover for image entries.
		/// </summary>
		static IntPtr id_removeFromDownloadedImageFiles_Ljava_lang_String_;
		public void RemoveFromDownloadedImageFiles (string p0)
		{
			if (id_removeFromDownloadedImageFiles_Ljava_lang_String_ == IntPtr.Zero)
				id_removeFromDownloadedImageFiles_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeFromDownloadedImageFiles", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Same one-reference pattern.
				JNIEnv.CallVoidMethod  (Handle, id_removeFromDownloadedImageFiles_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Single-string remover for thumbnail entries.
		/// </summary>
		static IntPtr id_removeFromDownloadedThumbnailFiles_Ljava_lang_String_;
		public void RemoveFromDownloadedThumbnailFiles (string p0)
		{
			if (id_removeFromDownloadedThumbnailFiles_Ljava_lang_String_ == IntPtr.Zero)
				id_removeFromDownloadedThumbnailFiles_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeFromDownloadedThumbnailFiles", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Same one-reference pattern.
				JNIEnv.CallVoidMethod  (Handle, id_removeFromDownloadedThumbnailFiles_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// One string in, no result.
		/// </summary>
		static IntPtr id_resetIssueCount_Ljava_lang_String_;
		public void ResetIssueCount (string p0)
		{
			if (id_resetIssueCount_Ljava_lang_String_ == IntPtr.Zero)
				id_resetIssueCount_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "resetIssueCount", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Local reference passed, then released.
				JNIEnv.CallVoidMethod  (Handle, id_resetIssueCount_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Four parameters per the JNI string below: string, int, string, string.
		/// </summary>
		static IntPtr id_saveNotification_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_;
		public void SaveNotification (string p0, int p1, string p2, string p3)
		{
			if (id_saveNotification_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_saveNotification_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "saveNotification", "(Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;)V");
			// Only the three strings need local references; the int p1 travels by value. Example:
			// SaveNotification("a", 3, "b", "c") creates three Java strings, passes 3 as a jint
			// and deletes three references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// JValue order must follow the signature: p0, then the int p1, then p2 and p3.
				JNIEnv.CallVoidMethod  (Handle, id_saveNotification_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3));
			} finally {
				// Three deletes match the three NewString calls; p1 has none.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		/// <summary>
		/// Records a two-string setter.
		/// </summary>
		static IntPtr id_setActiveConversation_Ljava_lang_String_Ljava_lang_String_;
		[Register ("setActiveConversation", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public void SetActiveConversation (string p0, string p1)
		{
			if (id_setActiveConversation_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setActiveConversation_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setActiveConversation", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// p0 then p1, as the signature requires.
				JNIEnv.CallVoidMethod  (Handle, id_setActiveConversation_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Public setter for the JSONObject read by the AppConfig property.
		/// </summary>
		static IntPtr id_setAppConfig_Lorg_json_JSONObject_;
		public void SetAppConfig (Org.Json.JSONObject p0)
		{
			if (id_setAppConfig_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setAppConfig_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setAppConfig", "(Lorg/json/JSONObject;)V");
			try {
				// Passes the JSONObject handle directly.
				JNIEnv.CallVoidMethod  (Handle, id_setAppConfig_Lorg_json_JSONObject_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Two strings in; GetArchivedConversation above reads by the first.
		/// </summary>
		static IntPtr id_setArchivedConversation_Ljava_lang_String_Ljava_lang_String_;
		public void SetArchivedConversation (string p0, string p1)
		{
			if (id_setArchivedConversation_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setArchivedConversation_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setArchivedConversation", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Argument order follows the signature.
				JNIEnv.CallVoidMethod  (Handle, id_setArchivedConversation_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Two strings in; GetConversationScreenshot above reads by one string.
		/// </summary>
		static IntPtr id_setConversationScreenshot_Ljava_lang_String_Ljava_lang_String_;
		public void SetConversationScreenshot (string p0, string p1)
		{
			if (id_setConversationScreenshot_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setConversationScreenshot_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setConversationScreenshot", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// p0 then p1.
				JNIEnv.CallVoidMethod  (Handle, id_setConversationScreenshot_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Argument-free; the flag is read through the DBFlag property above.
		/// </summary>
		static IntPtr id_setDBFlag;
		[Register ("setDBFlag", "()V", "")]
		protected void SetDBFlag ()
		{
			if (id_setDBFlag == IntPtr.Zero)
				id_setDBFlag = JNIEnv.GetMethodID (class_ref, "setDBFlag", "()V");
			try {
				// No arguments, no cleanup.
				JNIEnv.CallVoidMethod  (Handle, id_setDBFlag);
			} finally {
			}
		}

		/// <summary>
		/// Two strings in; GetEtag above reads by one.
		/// </summary>
		static IntPtr id_setEtag_Ljava_lang_String_Ljava_lang_String_;
		[Register ("setEtag", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public void SetEtag (string p0, string p1)
		{
			if (id_setEtag_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setEtag_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEtag", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// p0 then p1, per the signature.
				JNIEnv.CallVoidMethod  (Handle, id_setEtag_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// JSONArray first, string second; only the string needs a local reference.
		/// </summary>
		static IntPtr id_setFailedMessages_Lorg_json_JSONArray_Ljava_lang_String_;
		public void SetFailedMessages (Org.Json.JSONArray p0, string p1)
		{
			if (id_setFailedMessages_Lorg_json_JSONArray_Ljava_lang_String_ == IntPtr.Zero)
				id_setFailedMessages_Lorg_json_JSONArray_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setFailedMessages", "(Lorg/json/JSONArray;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// JValue order follows "(Lorg/json/JSONArray;Ljava/lang/String;)V".
				JNIEnv.CallVoidMethod  (Handle, id_setFailedMessages_Lorg_json_JSONArray_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				// One delete for the single NewString.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Two strings in; GetIssuesTs above reads by one.
		/// </summary>
		static IntPtr id_setIssuesTs_Ljava_lang_String_Ljava_lang_String_;
		public void SetIssuesTs (string p0, string p1)
		{
			if (id_setIssuesTs_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setIssuesTs_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setIssuesTs", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Arguments in signature order.
				JNIEnv.CallVoidMethod  (Handle, id_setIssuesTs_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// String key plus JSONObject; only the key is converted.
		/// </summary>
		static IntPtr id_setNotifications_Ljava_lang_String_Lorg_json_JSONObject_;
		public void SetNotifications (string p0, Org.Json.JSONObject p1)
		{
			if (id_setNotifications_Ljava_lang_String_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setNotifications_Ljava_lang_String_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setNotifications", "(Ljava/lang/String;Lorg/json/JSONObject;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The JSONObject handle goes through as is.
				JNIEnv.CallVoidMethod  (Handle, id_setNotifications_Ljava_lang_String_Lorg_json_JSONObject_, new JValue (native_p0), new JValue (p1));
			} finally {
				// One delete for the single NewString.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Takes a managed IList&lt;string&gt; and a string; GetOpenConversations above reads the
		/// list back as Java strings.
		/// </summary>
		static IntPtr id_setOpenConversations_Ljava_util_List_Ljava_lang_String_;
		public void SetOpenConversations (IList<string> p0, string p1)
		{
			if (id_setOpenConversations_Ljava_util_List_Ljava_lang_String_ == IntPtr.Zero)
				id_setOpenConversations_Ljava_util_List_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setOpenConversations", "(Ljava/util/List;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// JavaList.ToLocalJniHandle turns p0 into a local reference to a java.util.List
				// before it is handed to Java.
				JNIEnv.CallVoidMethod  (Handle, id_setOpenConversations_Ljava_util_List_Ljava_lang_String_, new JValue (global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0)), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Argument-free; the Reviewed property reads the related int.
		/// </summary>
		static IntPtr id_setReviewed;
		[Register ("setReviewed", "()V", "")]
		protected void SetReviewed ()
		{
			if (id_setReviewed == IntPtr.Zero)
				id_setReviewed = JNIEnv.GetMethodID (class_ref, "setReviewed", "()V");
			try {
				// No arguments or result.
				JNIEnv.CallVoidMethod  (Handle, id_setReviewed);
			} finally {
			}
		}

		/// <summary>
		/// Two strings in; GetConversationDetail above reads by one.
		/// </summary>
		static IntPtr id_storeConversationDetail_Ljava_lang_String_Ljava_lang_String_;
		public void StoreConversationDetail (string p0, string p1)
		{
			if (id_storeConversationDetail_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_storeConversationDetail_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeConversationDetail", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// p0 then p1.
				JNIEnv.CallVoidMethod  (Handle, id_storeConversationDetail_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// String key plus JSONObject; FailedApiCalls above reads the whole collection.
		/// </summary>
		static IntPtr id_storeFailedApiCall_Ljava_lang_String_Lorg_json_JSONObject_;
		public void StoreFailedApiCall (string p0, Org.Json.JSONObject p1)
		{
			if (id_storeFailedApiCall_Ljava_lang_String_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_storeFailedApiCall_Ljava_lang_String_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "storeFailedApiCall", "(Ljava/lang/String;Lorg/json/JSONObject;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Only the string argument was converted.
				JNIEnv.CallVoidMethod  (Handle, id_storeFailedApiCall_Ljava_lang_String_Lorg_json_JSONObject_, new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Six-argument overload: five strings and an int in fifth position, per the JNI string.
		/// </summary>
		static IntPtr id_storeFailedMessage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_;
		public void StoreFailedMessage (string p0, string p1, string p2, string p3, int p4, string p5)
		{
			if (id_storeFailedMessage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_ == IntPtr.Zero)
				id_storeFailedMessage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeFailedMessage", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILjava/lang/String;)V");
			// Five local references for the five strings; p4 is an int and needs none.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p5 = JNIEnv.NewString (p5);
			try {
				// JValue order must match the signature exactly: four strings, the int p4, then
				// p5.
				JNIEnv.CallVoidMethod  (Handle, id_storeFailedMessage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3), new JValue (p4), new JValue (native_p5));
			} finally {
				// Five deletes match the five NewString calls.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p5);
			}
		}

		/// <summary>
		/// Two-argument overload taking a JSONObject and a string, with its own cached ID.
		/// </summary>
		static IntPtr id_storeFailedMessage_Lorg_json_JSONObject_Ljava_lang_String_;
		public void StoreFailedMessage (Org.Json.JSONObject p0, string p1)
		{
			if (id_storeFailedMessage_Lorg_json_JSONObject_Ljava_lang_String_ == IntPtr.Zero)
				id_storeFailedMessage_Lorg_json_JSONObject_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeFailedMessage", "(Lorg/json/JSONObject;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The JSONObject passes through unchanged; only p1 was converted.
				JNIEnv.CallVoidMethod  (Handle, id_storeFailedMessage_Lorg_json_JSONObject_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				// One delete for the single NewString.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Records "(Ljava/util/HashMap;)V", the counterpart of ReadIndex.
		/// </summary>
		static IntPtr id_storeIndex_Ljava_util_HashMap_;
		[Register ("storeIndex", "(Ljava/util/HashMap;)V", "")]
		public void StoreIndex (System.Collections.IDictionary p0)
		{
			if (id_storeIndex_Ljava_util_HashMap_ == IntPtr.Zero)
				id_storeIndex_Ljava_util_HashMap_ = JNIEnv.GetMethodID (class_ref, "storeIndex", "(Ljava/util/HashMap;)V");
			// JavaDictionary.ToLocalJniHandle turns the managed IDictionary into a local reference
			// to a Java HashMap for the call.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_storeIndex_Ljava_util_HashMap_, new JValue (native_p0));
			} finally {
				// That local reference is released in finally like the string ones.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// JSONArray plus string; only the string is converted.
		/// </summary>
		static IntPtr id_storeIssues_Lorg_json_JSONArray_Ljava_lang_String_;
		public void StoreIssues (Org.Json.JSONArray p0, string p1)
		{
			if (id_storeIssues_Lorg_json_JSONArray_Ljava_lang_String_ == IntPtr.Zero)
				id_storeIssues_Lorg_json_JSONArray_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeIssues", "(Lorg/json/JSONArray;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Arguments in signature order.
				JNIEnv.CallVoidMethod  (Handle, id_storeIssues_Lorg_json_JSONArray_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Two strings in; GetReply above reads by one.
		/// </summary>
		static IntPtr id_storeReply_Ljava_lang_String_Ljava_lang_String_;
		public void StoreReply (string p0, string p1)
		{
			if (id_storeReply_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_storeReply_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeReply", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// p0 then p1.
				JNIEnv.CallVoidMethod  (Handle, id_storeReply_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both references released.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Argument-free counterpart of SetDBFlag.
		/// </summary>
		static IntPtr id_unsetDBFlag;
		[Register ("unsetDBFlag", "()V", "")]
		protected void UnsetDBFlag ()
		{
			if (id_unsetDBFlag == IntPtr.Zero)
				id_unsetDBFlag = JNIEnv.GetMethodID (class_ref, "unsetDBFlag", "()V");
			try {
				// No arguments, no cleanup.
				JNIEnv.CallVoidMethod  (Handle, id_unsetDBFlag);
			} finally {
			}
		}

		/// <summary>
		/// One string in, no result.
		/// </summary>
		static IntPtr id_updateActiveConversation_Ljava_lang_String_;
		public void UpdateActiveConversation (string p0)
		{
			if (id_updateActiveConversation_Ljava_lang_String_ == IntPtr.Zero)
				id_updateActiveConversation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "updateActiveConversation", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Local reference passed, then released.
				JNIEnv.CallVoidMethod  (Handle, id_updateActiveConversation_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Takes a boxed Integer, for example new Java.Lang.Integer(50); the BreadCrumbsLimit
		/// property reads a boxed Integer back.
		/// </summary>
		static IntPtr id_updateBreadCrumbsLimit_Ljava_lang_Integer_;
		public void UpdateBreadCrumbsLimit (Java.Lang.Integer p0)
		{
			if (id_updateBreadCrumbsLimit_Ljava_lang_Integer_ == IntPtr.Zero)
				id_updateBreadCrumbsLimit_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "updateBreadCrumbsLimit", "(Ljava/lang/Integer;)V");
			try {
				// Passes the Integer wrapper's handle; no conversion or cleanup.
				JNIEnv.CallVoidMethod  (Handle, id_updateBreadCrumbsLimit_Ljava_lang_Integer_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID for an argument-free "()V" method.
		/// </summary>
		static IntPtr id_updateDisableTelmeriaBranding;
		[Register ("updateDisableTelmeriaBranding", "()V", "")]
		public void UpdateDisableTelmeriaBranding ()
		{
			// Looked up once like every other method ID here.
			if (id_updateDisableTelmeriaBranding == IntPtr.Zero)
				id_updateDisableTelmeriaBranding = JNIEnv.GetMethodID (class_ref, "updateDisableTelmeriaBranding", "()V");
			try {
				// No arguments; the result can be read back through IsTelmeriaBrandingDisabled.
				JNIEnv.CallVoidMethod  (Handle, id_updateDisableTelmeriaBranding);
			} finally {
			}
		}

	}
}
