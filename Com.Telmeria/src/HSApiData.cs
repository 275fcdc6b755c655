/*
 * Exposes the Java class com.telmeria.HSApiData and its nested CSAT state enum to C# through JNI,
 * so managed code can read and write its fields and call its methods on an instance that Java
 * created. Every member follows one pattern: look up a JNI field or method ID the first time it is
 * needed, cache it in a static IntPtr, then use it with the object's Handle or, for static
 * members, with the class reference from class_ref. Object results come back as local references
 * that GetObject, JavaList or GetString take over through TransferLocalRef. Setters go the other
 * way: they make a local reference for the value, store it, and delete that reference in a finally
 * block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;
using Org.Json;

namespace Com.Telmeria {
	/// <summary>
	/// Binds to the existing Java class com.telmeria.HSApiData. DoNotGenerateAcw stops a Java
	/// wrapper class from being generated, so this type can only wrap instances that Java already
	/// created.
	/// </summary>
	[Register("com/telmeria/HSApiData", DoNotGenerateAcw = true)]
	public sealed class HSApiData : Java.Lang.Object {
		/// <summary>
		/// Integer codes registered against the Java class's static constants. Because these are C#
		/// consts, their values are compiled into callers and are not read from Java at run time,
		/// so they stay right only while the Java values are the same.
		/// </summary>
		[Register("ACTION_EVENTS")]
		public const int ActionEvents = 2;
		[Register("CSAT_REQUEST")]
		public const int CsatRequest = 4;
		[Register("HIGHEST_RATING")]
		public const int HighestRating = 5;
		[Register("MESSAGE_SEEN")]
		public const int MessageSeen = 3;
		[Register("PUSH_TOKEN")]
		public const int PushToken = 1;
		[Register("TAG")]
		public const string Tag = "TelmeRiaDebug";

		/// <summary>
		/// Cached JNI field IDs for the four wrapped Java fields; IntPtr.Zero means the ID has not
		/// been looked up yet.
		/// </summary>
		static IntPtr client_jfieldId;
		static IntPtr faqsSyncing_jfieldId;
		static IntPtr observers_jfieldId;
		static IntPtr storage_jfieldId;
		/// <summary>
		/// Class handle filled in by JNIEnv.FindClass through class_ref, and shared by every lookup
		/// and static call in this type.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Cached JNI method IDs, one per wrapped Java method; each is filled in by the first call
		/// of its wrapper and reused by later calls.
		/// </summary>
		static IntPtr id_getAllFaqs;
		static IntPtr id_getCSatDraft;
		static IntPtr id_getDeviceIdentifier;
		static IntPtr id_getEmail;
		static IntPtr id_getHSId;
		static IntPtr id_getLoggedInHSId;
		static IntPtr id_getLoginId;
		static IntPtr id_getPopulatedSections;
		static IntPtr id_getProfileId;
		static IntPtr id_getSections;
		static IntPtr id_getUUID;
		static IntPtr id_getUsername;
		static IntPtr id_disableReview;
		static IntPtr id_enableReview;
		static IntPtr id_isCSatEnabled;
		static IntPtr id_isCustomIdentifier;
		static IntPtr id_loadConfig;
		static IntPtr id_loadIndex;
		static IntPtr id_logout;
		static IntPtr id_reportActionEvents;
		static IntPtr id_reportAppStartEvent;
		static IntPtr id_resetReviewCounter;
		static IntPtr id_resetServiceInterval;
		static IntPtr id_sendFailedApiCalls;
		static IntPtr id_sendFailedMessages;
		static IntPtr id_showNotifications;
		static IntPtr id_showReviewP;
		static IntPtr id_signalFaqsUpdated;
		static IntPtr id_signalSearchIndexesUpdated;
		static IntPtr id_startInAppService;
		static IntPtr id_stopInAppService;
		static IntPtr id_updateReviewCounter;
		static IntPtr id_updateUAToken;

		/// <summary>
		/// Wraps an existing Java reference, with transfer saying how ownership of that reference
		/// passes to the wrapper. No public constructor exists, so C# code cannot create new
		/// HSApiData instances, only wrap ones handed over from Java.
		/// </summary>
		internal HSApiData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Looks up the Java class by its JNI name on first use and caches it in java_class_handle
		/// through the ref parameter, so later reads return the cached handle.
		/// </summary>
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/telmeria/HSApiData", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and the managed type this wrapper
		/// binds, as the Java.Lang.Object base requires.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (HSApiData); }
		}

		/// <summary>
		/// Reads and writes the instance field client, whose JNI signature names
		/// com.telmeria.HSApiClient.
		/// </summary>
		[Register("client")]
		public HSApiClient Client {
			get {
				// Getter and setter share one cached field ID, so whichever runs first pays for
				// the lookup and the other reuses it.
				if (client_jfieldId == IntPtr.Zero)
					client_jfieldId = JNIEnv.GetFieldID (class_ref, "client", "Lcom/telmeria/HSApiClient;");
				IntPtr handle = JNIEnv.GetObjectField (Handle, client_jfieldId);
				// TransferLocalRef hands the local reference returned by GetObjectField to the
				// wrapper, which then owns its release.
				return Java.Lang.Object.GetObject<HSApiClient> (handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (client_jfieldId == IntPtr.Zero)
					client_jfieldId = JNIEnv.GetFieldID (class_ref, "client", "Lcom/telmeria/HSApiClient;");
				// ToLocalJniHandle makes a new local reference for value; the finally block
				// deletes it even if SetField throws, so repeated sets do not pile up entries in
				// the JNI local reference table.
				IntPtr handle = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, client_jfieldId, handle);
				} finally {
					JNIEnv.DeleteLocalRef (handle);
				}
			}
		}

		/// <summary>
		/// Static boolean field faqsSyncing, where 'Z' is the JNI boolean signature; static access
		/// goes through class_ref instead of Handle, so no instance is needed.
		/// </summary>
		[Register("faqsSyncing")]
		protected static bool FaqsSyncing {
			get {
				if (faqsSyncing_jfieldId == IntPtr.Zero)
					faqsSyncing_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "faqsSyncing", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, faqsSyncing_jfieldId);
			}
			set {
				if (faqsSyncing_jfieldId == IntPtr.Zero)
					faqsSyncing_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "faqsSyncing", "Z");
				JNIEnv.SetStaticField (class_ref, faqsSyncing_jfieldId, value);
			}
		}

		/// <summary>
		/// Static field observers, declared in Java as java.util.ArrayList. The getter wraps the
		/// field's list as a JavaList; the setter converts the given IList to a local Java list
		/// handle, assigns it to the field and then releases that local reference.
		/// </summary>
		[Register("observers")]
		public static IList Observers {
			get {
				if (observers_jfieldId == IntPtr.Zero)
					observers_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "observers", "Ljava/util/ArrayList;");
				IntPtr handle = JNIEnv.GetStaticObjectField (class_ref, observers_jfieldId);
				return JavaList.FromJniHandle (handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (observers_jfieldId == IntPtr.Zero)
					observers_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "observers", "Ljava/util/ArrayList;");
				IntPtr handle = JavaList.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, observers_jfieldId, handle);
				} finally {
					JNIEnv.DeleteLocalRef (handle);
				}
			}
		}

		/// <summary>
		/// Same read and write pattern as Client, for the instance field storage typed
		/// com.telmeria.HSStorage.
		/// </summary>
		[Register("storage")]
		public HSStorage Storage {
			get {
				if (storage_jfieldId == IntPtr.Zero)
					storage_jfieldId = JNIEnv.GetFieldID (class_ref, "storage", "Lcom/telmeria/HSStorage;");
				IntPtr handle = JNIEnv.GetObjectField (Handle, storage_jfieldId);
				return Java.Lang.Object.GetObject<HSStorage> (handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (storage_jfieldId == IntPtr.Zero)
					storage_jfieldId = JNIEnv.GetFieldID (class_ref, "storage", "Lcom/telmeria/HSStorage;");
				IntPtr handle = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, storage_jfieldId, handle);
				} finally {
					JNIEnv.DeleteLocalRef (handle);
				}
			}
		}

		/// <summary>
		/// Calls the Java getter getAllFaqs and wraps the resulting ArrayList as an untyped IList;
		/// no element type is given, so entries are not cast to a specific managed type here.
		/// </summary>
		protected IList AllFaqs {
			[Register("getAllFaqs", "()Ljava/util/ArrayList;", "GetGetAllFaqsHandler")]
			get {
				if (id_getAllFaqs == IntPtr.Zero)
					id_getAllFaqs = JNIEnv.GetMethodID (class_ref, "getAllFaqs", "()Ljava/util/ArrayList;");
				return JavaList.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAllFaqs), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Calls getCSatDraft and wraps the returned org.json.JSONObject in its Org.Json binding
		/// type.
		/// </summary>
		protected JSONObject CSatDraft {
			[Register("getCSatDraft", "()Lorg/json/JSONObject;", "GetGetCSatDraftHandler")]
			get {
				if (id_getCSatDraft == IntPtr.Zero)
					id_getCSatDraft = JNIEnv.GetMethodID (class_ref, "getCSatDraft", "()Lorg/json/JSONObject;");
				return Java.Lang.Object.GetObject<JSONObject> (JNIEnv.CallObjectMethod (Handle, id_getCSatDraft), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The string getters below share one shape: call the Java getter, then GetString converts
		/// the returned java.lang.String into a C# string and takes over the local reference.
		/// </summary>
		protected string DeviceIdentifier {
			[Register("getDeviceIdentifier", "()Ljava/lang/String;", "GetGetDeviceIdentifierHandler")]
			get {
				if (id_getDeviceIdentifier == IntPtr.Zero)
					id_getDeviceIdentifier = JNIEnv.GetMethodID (class_ref, "getDeviceIdentifier", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDeviceIdentifier), JniHandleOwnership.TransferLocalRef);
			}
		}

		public string Email {
			[Register("getEmail", "()Ljava/lang/String;", "GetGetEmailHandler")]
			get {
				if (id_getEmail == IntPtr.Zero)
					id_getEmail = JNIEnv.GetMethodID (class_ref, "getEmail", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getEmail), JniHandleOwnership.TransferLocalRef);
			}
		}

		protected string HSId {
			[Register("getHSId", "()Ljava/lang/String;", "GetGetHSIdHandler")]
			get {
				if (id_getHSId == IntPtr.Zero)
					id_getHSId = JNIEnv.GetMethodID (class_ref, "getHSId", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHSId), JniHandleOwnership.TransferLocalRef);
			}
		}

		protected string LoggedInHSId {
			[Register("getLoggedInHSId", "()Ljava/lang/String;", "GetGetLoggedInHSIdHandler")]
			get {
				if (id_getLoggedInHSId == IntPtr.Zero)
					id_getLoggedInHSId = JNIEnv.GetMethodID (class_ref, "getLoggedInHSId", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getLoggedInHSId), JniHandleOwnership.TransferLocalRef);
			}
		}

		protected string LoginId {
			[Register("getLoginId", "()Ljava/lang/String;", "GetGetLoginIdHandler")]
			get {
				if (id_getLoginId == IntPtr.Zero)
					id_getLoginId = JNIEnv.GetMethodID (class_ref, "getLoginId", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getLoginId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// PopulatedSections and Sections both return an ArrayList in Java; JavaList&lt;Section&gt;
		/// gives each a typed view whose elements are treated as Section.
		/// </summary>
		protected IList<Section> PopulatedSections {
			[Register("getPopulatedSections", "()Ljava/util/ArrayList;", "GetGetPopulatedSectionsHandler")]
			get {
				if (id_getPopulatedSections == IntPtr.Zero)
					id_getPopulatedSections = JNIEnv.GetMethodID (class_ref, "getPopulatedSections", "()Ljava/util/ArrayList;");
				return JavaList<Section>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getPopulatedSections), JniHandleOwnership.TransferLocalRef);
			}
		}

		public string ProfileId {
			[Register("getProfileId", "()Ljava/lang/String;", "GetGetProfileIdHandler")]
			get {
				if (id_getProfileId == IntPtr.Zero)
					id_getProfileId = JNIEnv.GetMethodID (class_ref, "getProfileId", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getProfileId), JniHandleOwnership.TransferLocalRef);
			}
		}

		protected IList<Section> Sections {
			[Register("getSections", "()Ljava/util/ArrayList;", "GetGetSectionsHandler")]
			get {
				if (id_getSections == IntPtr.Zero)
					id_getSections = JNIEnv.GetMethodID (class_ref, "getSections", "()Ljava/util/ArrayList;");
				return JavaList<Section>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSections), JniHandleOwnership.TransferLocalRef);
			}
		}

		protected string UUID {
			[Register("getUUID", "()Ljava/lang/String;", "GetGetUUIDHandler")]
			get {
				if (id_getUUID == IntPtr.Zero)
					id_getUUID = JNIEnv.GetMethodID (class_ref, "getUUID", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUUID), JniHandleOwnership.TransferLocalRef);
			}
		}

		public string Username {
			[Register("getUsername", "()Ljava/lang/String;", "GetGetUsernameHandler")]
			get {
				if (id_getUsername == IntPtr.Zero)
					id_getUsername = JNIEnv.GetMethodID (class_ref, "getUsername", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUsername), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The void methods from here on take no arguments and return nothing ('()V'), so each
		/// wrapper only resolves its method ID once and then calls it on Handle; all of their
		/// effects happen on the Java side.
		/// </summary>
		[Register("disableReview", "()V", "")]
		protected void DisableReview ()
		{
			if (id_disableReview == IntPtr.Zero)
				id_disableReview = JNIEnv.GetMethodID (class_ref, "disableReview", "()V");
			JNIEnv.CallVoidMethod (Handle, id_disableReview);
		}

		[Register("enableReview", "()V", "")]
		protected void EnableReview ()
		{
			if (id_enableReview == IntPtr.Zero)
				id_enableReview = JNIEnv.GetMethodID (class_ref, "enableReview", "()V");
			JNIEnv.CallVoidMethod (Handle, id_enableReview);
		}

		/// <summary>
		/// Returns a boxed java.lang.Boolean rather than a C# bool, because the Java signature
		/// returns Boolean; that Java type can hold null, so callers should check before unwrapping
		/// the value.
		/// </summary>
		[Register("isCSatEnabled", "()Ljava/lang/Boolean;", "")]
		protected Java.Lang.Boolean IsCSatEnabled ()
		{
			if (id_isCSatEnabled == IntPtr.Zero)
				id_isCSatEnabled = JNIEnv.GetMethodID (class_ref, "isCSatEnabled", "()Ljava/lang/Boolean;");
			return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod (Handle, id_isCSatEnabled), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Same boxed Boolean result and the same handling as IsCSatEnabled.
		/// </summary>
		[Register("isCustomIdentifier", "()Ljava/lang/Boolean;", "")]
		protected Java.Lang.Boolean IsCustomIdentifier ()
		{
			if (id_isCustomIdentifier == IntPtr.Zero)
				id_isCustomIdentifier = JNIEnv.GetMethodID (class_ref, "isCustomIdentifier", "()Ljava/lang/Boolean;");
			return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod (Handle, id_isCustomIdentifier), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// LoadConfig, LoadIndex and the calls that follow are thin forwards; this wrapper enforces
		/// no order between them and keeps no state of its own about their results.
		/// </summary>
		[Register("loadConfig", "()V", "")]
		protected void LoadConfig ()
		{
			if (id_loadConfig == IntPtr.Zero)
				id_loadConfig = JNIEnv.GetMethodID (class_ref, "loadConfig", "()V");
			JNIEnv.CallVoidMethod (Handle, id_loadConfig);
		}

		[Register("loadIndex", "()V", "")]
		protected void LoadIndex ()
		{
			if (id_loadIndex == IntPtr.Zero)
				id_loadIndex = JNIEnv.GetMethodID (class_ref, "loadIndex", "()V");
			JNIEnv.CallVoidMethod (Handle, id_loadIndex);
		}

		[Register("logout", "()V", "")]
		protected void Logout ()
		{
			if (id_logout == IntPtr.Zero)
				id_logout = JNIEnv.GetMethodID (class_ref, "logout", "()V");
			JNIEnv.CallVoidMethod (Handle, id_logout);
		}

		[Register("reportActionEvents", "()V", "")]
		protected void ReportActionEvents ()
		{
			if (id_reportActionEvents == IntPtr.Zero)
				id_reportActionEvents = JNIEnv.GetMethodID (class_ref, "reportActionEvents", "()V");
			JNIEnv.CallVoidMethod (Handle, id_reportActionEvents);
		}

		[Register("reportAppStartEvent", "()V", "")]
		protected void ReportAppStartEvent ()
		{
			if (id_reportAppStartEvent == IntPtr.Zero)
				id_reportAppStartEvent = JNIEnv.GetMethodID (class_ref, "reportAppStartEvent", "()V");
			JNIEnv.CallVoidMethod (Handle, id_reportAppStartEvent);
		}

		[Register("resetReviewCounter", "()V", "")]
		protected void ResetReviewCounter ()
		{
			if (id_resetReviewCounter == IntPtr.Zero)
				id_resetReviewCounter = JNIEnv.GetMethodID (class_ref, "resetReviewCounter", "()V");
			JNIEnv.CallVoidMethod (Handle, id_resetReviewCounter);
		}

		[Register("resetServiceInterval", "()V", "")]
		protected void ResetServiceInterval ()
		{
			if (id_resetServiceInterval == IntPtr.Zero)
				id_resetServiceInterval = JNIEnv.GetMethodID (class_ref, "resetServiceInterval", "()V");
			JNIEnv.CallVoidMethod (Handle, id_resetServiceInterval);
		}

		[Register("sendFailedApiCalls", "()V", "")]
		protected void SendFailedApiCalls ()
		{
			if (id_sendFailedApiCalls == IntPtr.Zero)
				id_sendFailedApiCalls = JNIEnv.GetMethodID (class_ref, "sendFailedApiCalls", "()V");
			JNIEnv.CallVoidMethod (Handle, id_sendFailedApiCalls);
		}

		[Register("sendFailedMessages", "()V", "")]
		protected void SendFailedMessages ()
		{
			if (id_sendFailedMessages == IntPtr.Zero)
				id_sendFailedMessages = JNIEnv.GetMethodID (class_ref, "sendFailedMessages", "()V");
			JNIEnv.CallVoidMethod (Handle, id_sendFailedMessages);
		}

		[Register("showNotifications", "()V", "")]
		protected void ShowNotifications ()
		{
			if (id_showNotifications == IntPtr.Zero)
				id_showNotifications = JNIEnv.GetMethodID (class_ref, "showNotifications", "()V");
			JNIEnv.CallVoidMethod (Handle, id_showNotifications);
		}

		/// <summary>
		/// Returns a boxed java.lang.Boolean in the same way as IsCSatEnabled.
		/// </summary>
		[Register("showReviewP", "()Ljava/lang/Boolean;", "")]
		protected Java.Lang.Boolean ShowReviewP ()
		{
			if (id_showReviewP == IntPtr.Zero)
				id_showReviewP = JNIEnv.GetMethodID (class_ref, "showReviewP", "()Ljava/lang/Boolean;");
			return Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod (Handle, id_showReviewP), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static method: its ID comes from GetStaticMethodID and it is called on class_ref, so it
		/// runs without any HSApiData instance.
		/// </summary>
		[Register("signalFaqsUpdated", "()V", "")]
		protected static void SignalFaqsUpdated ()
		{
			if (id_signalFaqsUpdated == IntPtr.Zero)
				id_signalFaqsUpdated = JNIEnv.GetStaticMethodID (class_ref, "signalFaqsUpdated", "()V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_signalFaqsUpdated);
		}

		/// <summary>
		/// Same static call pattern as SignalFaqsUpdated, using its own cached method ID.
		/// </summary>
		[Register("signalSearchIndexesUpdated", "()V", "")]
		protected static void SignalSearchIndexesUpdated ()
		{
			if (id_signalSearchIndexesUpdated == IntPtr.Zero)
				id_signalSearchIndexesUpdated = JNIEnv.GetStaticMethodID (class_ref, "signalSearchIndexesUpdated", "()V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_signalSearchIndexesUpdated);
		}

		/// <summary>
		/// StartInAppService and StopInAppService are separate Java calls; this wrapper does not
		/// track whether the service is running, so calling either twice is passed straight through
		/// to Java.
		/// </summary>
		[Register("startInAppService", "()V", "")]
		protected void StartInAppService ()
		{
			if (id_startInAppService == IntPtr.Zero)
				id_startInAppService = JNIEnv.GetMethodID (class_ref, "startInAppService", "()V");
			JNIEnv.CallVoidMethod (Handle, id_startInAppService);
		}

		[Register("stopInAppService", "()V", "")]
		protected void StopInAppService ()
		{
			if (id_stopInAppService == IntPtr.Zero)
				id_stopInAppService = JNIEnv.GetMethodID (class_ref, "stopInAppService", "()V");
			JNIEnv.CallVoidMethod (Handle, id_stopInAppService);
		}

		[Register("updateReviewCounter", "()V", "")]
		protected void UpdateReviewCounter ()
		{
			if (id_updateReviewCounter == IntPtr.Zero)
				id_updateReviewCounter = JNIEnv.GetMethodID (class_ref, "updateReviewCounter", "()V");
			JNIEnv.CallVoidMethod (Handle, id_updateReviewCounter);
		}

		[Register("updateUAToken", "()V", "")]
		protected void UpdateUAToken ()
		{
			if (id_updateUAToken == IntPtr.Zero)
				id_updateUAToken = JNIEnv.GetMethodID (class_ref, "updateUAToken", "()V");
			JNIEnv.CallVoidMethod (Handle, id_updateUAToken);
		}

		/// <summary>
		/// Wraps the Java enum nested in HSApiData, where '$' in the JNI name marks the nested
		/// class. As with the outer type, DoNotGenerateAcw means it only wraps constants that
		/// already exist in Java.
		/// </summary>
		[Register("com/telmeria/HSApiData$HS_ISSUE_CSAT_STATE", DoNotGenerateAcw = true)]
		public sealed class HS_ISSUE_CSAT_STATE : Java.Lang.Enum {
			/// <summary>
			/// Field IDs for the six enum constants, each cached on the first read of its property.
			/// </summary>
			static IntPtr CSAT_APPLICABLE_jfieldId;
			static IntPtr CSAT_DONE_jfieldId;
			static IntPtr CSAT_INPROGRESS_jfieldId;
			static IntPtr CSAT_NOT_APPLICABLE_jfieldId;
			static IntPtr CSAT_REQUESTED_jfieldId;
			static IntPtr CSAT_RETRYING_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_values;

			internal HS_ISSUE_CSAT_STATE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/telmeria/HSApiData$HS_ISSUE_CSAT_STATE", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (HS_ISSUE_CSAT_STATE); }
			}

			/// <summary>
			/// Shared reader for the enum constants: it stores the field ID in the caller's slot
			/// through ref, then fetches the static field and wraps it. For example, the first read
			/// of CsatDone fills CSAT_DONE_jfieldId, and later reads skip the lookup and go
			/// straight to GetStaticObjectField.
			/// </summary>
			static HS_ISSUE_CSAT_STATE GetStaticValue (ref IntPtr fieldId, string fieldName)
			{
				if (fieldId == IntPtr.Zero)
					fieldId = JNIEnv.GetStaticFieldID (class_ref, fieldName, "Lcom/telmeria/HSApiData$HS_ISSUE_CSAT_STATE;");
				IntPtr handle = JNIEnv.GetStaticObjectField (class_ref, fieldId);
				return Java.Lang.Object.GetObject<HS_ISSUE_CSAT_STATE> (handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Each property fetches its Java constant on every access through GetStaticValue; only
			/// the field ID is cached, not the wrapper object.
			/// </summary>
			[Register("CSAT_APPLICABLE")]
			public static HS_ISSUE_CSAT_STATE CsatApplicable {
				get { return GetStaticValue (ref CSAT_APPLICABLE_jfieldId, "CSAT_APPLICABLE"); }
			}

			[Register("CSAT_DONE")]
			public static HS_ISSUE_CSAT_STATE CsatDone {
				get { return GetStaticValue (ref CSAT_DONE_jfieldId, "CSAT_DONE"); }
			}

			[Register("CSAT_INPROGRESS")]
			public static HS_ISSUE_CSAT_STATE CsatInprogress {
				get { return GetStaticValue (ref CSAT_INPROGRESS_jfieldId, "CSAT_INPROGRESS"); }
			}

			[Register("CSAT_NOT_APPLICABLE")]
			public static HS_ISSUE_CSAT_STATE CsatNotApplicable {
				get { return GetStaticValue (ref CSAT_NOT_APPLICABLE_jfieldId, "CSAT_NOT_APPLICABLE"); }
			}

			[Register("CSAT_REQUESTED")]
			public static HS_ISSUE_CSAT_STATE CsatRequested {
				get { return GetStaticValue (ref CSAT_REQUESTED_jfieldId, "CSAT_REQUESTED"); }
			}

			[Register("CSAT_RETRYING")]
			public static HS_ISSUE_CSAT_STATE CsatRetrying {
				get { return GetStaticValue (ref CSAT_RETRYING_jfieldId, "CSAT_RETRYING"); }
			}

			/// <summary>
			/// Calls the Java enum's static values() and converts the returned Java array into a
			/// managed array; GetArray is given the element type so each entry is wrapped as
			/// HS_ISSUE_CSAT_STATE, and the cast on the result relies on that.
			/// </summary>
			[Register("values", "()[Lcom/telmeria/HSApiData$HS_ISSUE_CSAT_STATE;", "")]
			public static HS_ISSUE_CSAT_STATE[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telmeria/HSApiData$HS_ISSUE_CSAT_STATE;");
				return (HS_ISSUE_CSAT_STATE[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (HS_ISSUE_CSAT_STATE));
			}
		}
	}
}
