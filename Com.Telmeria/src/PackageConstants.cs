/*
 * Binds Java classes of the com.telmeria and com.telmeria.constants packages to C# wrappers over
 * JNI, so managed code can read build settings, table and column names and issue status codes, and
 * can call setConfig and showContactUs on a Java ContactUsFilter. Values the Java side fixes at
 * build time are copied here as C# constants, which the compiler inlines into callers, so changing
 * one means rebuilding those callers. Other Java statics are read on every property access,
 * through a field ID that is looked up once and kept in a static IntPtr. Each wrapper resolves its
 * Java class lazily through its class_ref property. Every field, method and constructor ID is
 * looked up against that class reference, so class_ref is always the first JNI step.
 * ContactUsFilter must be constructed with a Context before SetConfig or ShowContactUs, because
 * both calls go through the Java object held in its Handle.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/telmeria/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.telmeria";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[Register ("FLAVOR")]
		public const string Flavor = "vanilla";

		/// <summary>
		/// Unlike the constants above, TestAnnotation is read from the Java static String field
		/// TEST_ANNOTATION on each get. Its value therefore follows the Java class loaded at run
		/// time, not anything copied into this assembly.
		/// </summary>
		[Register ("TEST_ANNOTATION")]
		public static string TestAnnotation {
			get {
				// A zero ID means the field has not been resolved yet. The first get looks it up
				// through class_ref with the descriptor Ljava/lang/String; and stores it, so later
				// gets skip the lookup.
				if (TEST_ANNOTATION_jfieldId == IntPtr.Zero)
					TEST_ANNOTATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEST_ANNOTATION", "Ljava/lang/String;");
				// Returns a JNI local reference to the string object currently stored in the Java
				// static field.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TEST_ANNOTATION_jfieldId);
				// TransferLocalRef hands the local reference to GetString, which builds the
				// managed string and releases the reference, so no DeleteLocalRef is needed here.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for TEST_ANNOTATION, shared by all callers and filled on the first get. JNI
		/// keeps a field ID valid for as long as its class stays loaded.
		/// </summary>
		static IntPtr TEST_ANNOTATION_jfieldId;

		/// <summary>
		/// Same read-on-every-access pattern as TestAnnotation, applied to the Java static String
		/// field TEST_SIZE.
		/// </summary>
		[Register ("TEST_SIZE")]
		public static string TestSize {
			get {
				// The TEST_SIZE ID is resolved only once, on the first get.
				if (TEST_SIZE_jfieldId == IntPtr.Zero)
					TEST_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEST_SIZE", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TEST_SIZE_jfieldId);
				// Ownership of the local reference passes to GetString, exactly as in
				// TestAnnotation.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for TEST_SIZE; zero until the first TestSize get.
		/// </summary>
		static IntPtr TEST_SIZE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = (string) "";

		/// <summary>
		/// Holds the Java class reference once FindClass has resolved it, and stays zero until the
		/// first class_ref access.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every ID lookup in BuildConfig passes through this property, so the Java class is
		/// resolved on first use instead of when the managed type loads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass takes the slash-separated JNI class name and keeps its result in
				// java_class_handle through the ref parameter. Later calls return that stored
				// reference.
				return JNIEnv.FindClass ("com/telmeria/BuildConfig", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		/// <summary>
		/// ID of the Java no-argument constructor, resolved on the first construction and reused
		/// for every later one.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telmeria']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero. If a Java handle is already attached when the body
			// runs anyway, the body returns without creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (BuildConfig)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Looks up <init> with signature ()V only when no ID is stored yet.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance returns a handle to a newly allocated Java object. SetHandle
				// attaches that handle to this wrapper before FinishCreateInstance runs the Java
				// constructor on it, so the wrapper already owns its peer while the constructor
				// executes.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Wraps a Java BuildConfig reference that already exists. The transfer value decides
		/// whether the wrapper takes over releasing that reference.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Com.Telmeria {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter']"
	[global::Android.Runtime.Register ("com/telmeria/ContactUsFilter", DoNotGenerateAcw=true)]
	public sealed class ContactUsFilter : global::Java.Lang.Object {


		/// <summary>
		/// Java class reference for ContactUsFilter; zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// The constructor, SetConfig and ShowContactUs all resolve their IDs against this
		/// reference, so the first of them to run triggers the class lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/ContactUsFilter", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class this wrapper stands for, reported to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ContactUsFilter); }
		}

		/// <summary>
		/// Constructor ID for the (Context) overload, cached after the first construction.
		/// </summary>
		static IntPtr id_init_Landroid_content_Context_;
		/// <summary>
		/// Method ID for setConfig(HashMap), cached after the first SetConfig call.
		/// </summary>
		static IntPtr id_setConfig_Ljava_util_HashMap_;
		/// <summary>
		/// Method ID for showContactUs(LOCATION), cached after the first ShowContactUs call.
		/// </summary>
		static IntPtr id_showContactUs_Lcom_telmeria_ContactUsFilter_LOCATION_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter']/constructor[@name='ContactUsFilter' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public ContactUsFilter (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the body returns and no new Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (ContactUsFilter)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (p0));
					return;
				}

				// The lookup is keyed by the exact JNI signature (Landroid/content/Context;)V. If
				// the Java constructor has a different signature, GetMethodID fails and the
				// construction fails with it.
				if (id_init_Landroid_content_Context_ == IntPtr.Zero)
					id_init_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// JValue(p0) passes the Context's Java handle as the single argument. The same
				// argument goes to both the allocation step and the constructor step.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_init_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_init_Landroid_content_Context_, new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter']/method[@name='setConfig' and count(parameter)=1 and parameter[1][@type='java.util.HashMap&lt;java.lang.String, ? extends java.lang.Object&gt;']]"
		[Register ("setConfig", "(Ljava/util/HashMap;)V", "")]
		public void SetConfig (global::System.Collections.IDictionary p0)
		{
			// The descriptor declares a java.util.HashMap parameter, so the method ID is resolved
			// against that exact Java parameter type.
			if (id_setConfig_Ljava_util_HashMap_ == IntPtr.Zero)
				id_setConfig_Ljava_util_HashMap_ = JNIEnv.GetMethodID (class_ref, "setConfig", "(Ljava/util/HashMap;)V");
			// Converts the managed dictionary into a Java map and returns a local JNI reference
			// that this method is responsible for releasing.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			// Invokes setConfig on the Java object held in Handle. That means the instance must
			// have been constructed before this method is called.
			JNIEnv.CallVoidMethod  (Handle, id_setConfig_Ljava_util_HashMap_, new JValue (native_p0));
			// Releases the converted map's local reference immediately after the call. Without
			// this line, every SetConfig call would leave one more local reference held on the
			// calling thread.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter']/method[@name='showContactUs' and count(parameter)=1 and parameter[1][@type='com.telmeria.ContactUsFilter.LOCATION']]"
		[Register ("showContactUs", "(Lcom/telmeria/ContactUsFilter$LOCATION;)V", "")]
		internal void ShowContactUs (global::Com.Telmeria.ContactUsFilter.LOCATION p0)
		{
			// Resolves showContactUs by its descriptor. The $ in the descriptor names the LOCATION
			// class nested inside ContactUsFilter.
			if (id_showContactUs_Lcom_telmeria_ContactUsFilter_LOCATION_ == IntPtr.Zero)
				id_showContactUs_Lcom_telmeria_ContactUsFilter_LOCATION_ = JNIEnv.GetMethodID (class_ref, "showContactUs", "(Lcom/telmeria/ContactUsFilter$LOCATION;)V");
			// JValue(p0) passes the Java handle of the LOCATION constant. Callers normally obtain
			// that constant from one of the LOCATION static properties or from Values().
			JNIEnv.CallVoidMethod (Handle, id_showContactUs_Lcom_telmeria_ContactUsFilter_LOCATION_, new JValue (p0));
		}

		/// <summary>
		/// Wraps an existing Java ContactUsFilter reference without calling any Java constructor.
		/// </summary>
		internal ContactUsFilter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter.LOCATION']"
		[global::Android.Runtime.Register ("com/telmeria/ContactUsFilter$LOCATION", DoNotGenerateAcw=true)]
		protected internal sealed class LOCATION : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter.LOCATION']/field[@name='ACTION_BAR']"
			[Register ("ACTION_BAR")]
			public static global::Com.Telmeria.ContactUsFilter.LOCATION ActionBar {
				// Reads the Java enum constant ACTION_BAR on each access; the managed side caches
				// only the field ID, never the value.
				get {
					// The field is resolved once, typed by the descriptor of the nested LOCATION
					// class.
					if (ACTION_BAR_jfieldId == IntPtr.Zero)
						ACTION_BAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACTION_BAR", "Lcom/telmeria/ContactUsFilter$LOCATION;");
					// Returns a local reference to the enum object stored in the static field.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ACTION_BAR_jfieldId);
					// GetObject returns a LOCATION wrapper for the Java enum object and takes over
					// the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.ContactUsFilter.LOCATION> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for ACTION_BAR; zero until the first ActionBar get.
			/// </summary>
			static IntPtr ACTION_BAR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter.LOCATION']/field[@name='QUESTION_ACTION_BAR']"
			[Register ("QUESTION_ACTION_BAR")]
			public static global::Com.Telmeria.ContactUsFilter.LOCATION QuestionActionBar {
				// Same pattern as ActionBar, reading the Java static QUESTION_ACTION_BAR.
				get {
					// Resolved once per process, on the first QuestionActionBar get.
					if (QUESTION_ACTION_BAR_jfieldId == IntPtr.Zero)
						QUESTION_ACTION_BAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUESTION_ACTION_BAR", "Lcom/telmeria/ContactUsFilter$LOCATION;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, QUESTION_ACTION_BAR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.ContactUsFilter.LOCATION> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for QUESTION_ACTION_BAR.
			/// </summary>
			static IntPtr QUESTION_ACTION_BAR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter.LOCATION']/field[@name='QUESTION_FOOTER']"
			[Register ("QUESTION_FOOTER")]
			public static global::Com.Telmeria.ContactUsFilter.LOCATION QuestionFooter {
				// Same pattern as ActionBar, reading the Java static QUESTION_FOOTER.
				get {
					if (QUESTION_FOOTER_jfieldId == IntPtr.Zero)
						QUESTION_FOOTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUESTION_FOOTER", "Lcom/telmeria/ContactUsFilter$LOCATION;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, QUESTION_FOOTER_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.ContactUsFilter.LOCATION> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for QUESTION_FOOTER.
			/// </summary>
			static IntPtr QUESTION_FOOTER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter.LOCATION']/field[@name='SEARCH_FOOTER']"
			[Register ("SEARCH_FOOTER")]
			public static global::Com.Telmeria.ContactUsFilter.LOCATION SearchFooter {
				// Same pattern as ActionBar, reading the Java static SEARCH_FOOTER.
				get {
					if (SEARCH_FOOTER_jfieldId == IntPtr.Zero)
						SEARCH_FOOTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEARCH_FOOTER", "Lcom/telmeria/ContactUsFilter$LOCATION;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SEARCH_FOOTER_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Telmeria.ContactUsFilter.LOCATION> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for SEARCH_FOOTER.
			/// </summary>
			static IntPtr SEARCH_FOOTER_jfieldId;

			/// <summary>
			/// Class reference for the nested LOCATION class. It is kept separate from
			/// ContactUsFilter's own java_class_handle.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// A nested Java class is named with $ between the outer and inner class names,
					// so plain com/telmeria/ContactUsFilter would resolve to the outer class.
					return JNIEnv.FindClass ("com/telmeria/ContactUsFilter$LOCATION", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (LOCATION); }
			}

			/// <summary>
			/// Wraps an existing Java LOCATION reference. LOCATION declares no other constructor,
			/// so managed code obtains instances through the static properties or Values().
			/// </summary>
			internal LOCATION (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Method ID for the static values() method, cached after the first Values() call.
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria']/class[@name='ContactUsFilter.LOCATION']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/telmeria/ContactUsFilter$LOCATION;", "")]
			public static global::Com.Telmeria.ContactUsFilter.LOCATION[] Values ()
			{
				// values() is static, so it is resolved with GetStaticMethodID. Its descriptor
				// says it returns a LOCATION array.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telmeria/ContactUsFilter$LOCATION;");
				try {
					// CallStaticObjectMethod returns a local reference to a Java array. GetArray
					// takes ownership of that reference and yields a managed LOCATION[]. For a
					// Java enum, values() lists the constants in declaration order.
					return (global::Com.Telmeria.ContactUsFilter.LOCATION[]) global::Android.Runtime.JNIEnv.GetArray (global::Android.Runtime.JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telmeria.ContactUsFilter.LOCATION));
				} finally {
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
		}

	}
}

namespace Com.Telmeria.Constants {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']"
	[global::Android.Runtime.Register ("com/telmeria/constants/FaqsColumns", DoNotGenerateAcw=true)]
	public class FaqsColumns : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']/field[@name='BODY']"
		[Register ("BODY")]
		public const string Body = "body";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']/field[@name='HELPFUL']"
		[Register ("HELPFUL")]
		public const string Helpful = "helpful";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']/field[@name='PUBLISH_ID']"
		[Register ("PUBLISH_ID")]
		public const string PublishId = "publish_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']/field[@name='QUESTION_ID']"
		[Register ("QUESTION_ID")]
		public const string QuestionId = "question_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']/field[@name='RTL']"
		[Register ("RTL")]
		public const string Rtl = "rtl";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']/field[@name='SECTION_ID']"
		[Register ("SECTION_ID")]
		public const string SectionId = "section_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']/field[@name='TAGS']"
		[Register ("TAGS")]
		public const string Tags = "tags";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='FaqsColumns']/field[@name='TITLE']"
		[Register ("TITLE")]
		public const string Title = "title";

		/// <summary>
		/// Unlike the string constants above, UiColumns reads the Java static String[] field
		/// UI_COLUMNS at run time instead of using a value fixed in this assembly.
		/// </summary>
		[Register ("UI_COLUMNS")]
		public static global::System.Collections.Generic.IList<string> UiColumns {
			get {
				// The field ID is resolved once, with the String-array descriptor
				// [Ljava/lang/String;.
				if (UI_COLUMNS_jfieldId == IntPtr.Zero)
					UI_COLUMNS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UI_COLUMNS", "[Ljava/lang/String;");
				// FromJniHandle takes ownership of the array's local reference and presents the
				// array as an IList<string>. Each get reads the Java field again.
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, UI_COLUMNS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for UI_COLUMNS; zero until the first UiColumns get.
		/// </summary>
		static IntPtr UI_COLUMNS_jfieldId;

		/// <summary>
		/// Java class reference for FaqsColumns, filled on the first class_ref access.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// UiColumns and ThresholdClass both depend on this reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/constants/FaqsColumns", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FaqsColumns); }
		}

		/// <summary>
		/// FaqsColumns declares no public constructor. Managed code uses its statics, or wraps an
		/// existing Java reference through this constructor or a subclass chaining to it.
		/// </summary>
		protected FaqsColumns (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Com.Telmeria.Constants {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']"
	[global::Android.Runtime.Register ("com/telmeria/constants/IssueColumns", DoNotGenerateAcw=true)]
	public class IssueColumns : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='BODY']"
		[Register ("BODY")]
		public const string Body = "body";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='CREATED_AT']"
		[Register ("CREATED_AT")]
		public const string CreatedAt = "created_at";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='ISSUE_ID']"
		[Register ("ISSUE_ID")]
		public const string IssueId = "issue_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='NEW_MESSAGE_COUNT']"
		[Register ("NEW_MESSAGE_COUNT")]
		public const string NewMessageCount = "new_message_count";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='PROFILE_ID']"
		[Register ("PROFILE_ID")]
		public const string ProfileId = "profile_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='SHOW_AGENT_NAME']"
		[Register ("SHOW_AGENT_NAME")]
		public const string ShowAgentName = "show_agent_name";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='STATUS']"
		[Register ("STATUS")]
		public const string Status = "status";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='TITLE']"
		[Register ("TITLE")]
		public const string Title = "title";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueColumns']/field[@name='UPDATED_AT']"
		[Register ("UPDATED_AT")]
		public const string UpdatedAt = "updated_at";

		/// <summary>
		/// Java class reference for IssueColumns. Its members are all C# constants, so only
		/// ThresholdClass reaches this handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/constants/IssueColumns", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IssueColumns); }
		}

		/// <summary>
		/// Wraps an existing Java IssueColumns reference; subclasses may chain to it.
		/// </summary>
		protected IssueColumns (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Com.Telmeria.Constants {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueStatuses']"
	[global::Android.Runtime.Register ("com/telmeria/constants/IssueStatuses", DoNotGenerateAcw=true)]
	public class IssueStatuses : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueStatuses']/field[@name='IN_PROGRESS']"
		[Register ("IN_PROGRESS")]
		public const int InProgress = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueStatuses']/field[@name='NEW']"
		[Register ("NEW")]
		public const int New = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueStatuses']/field[@name='REJECTED']"
		[Register ("REJECTED")]
		public const int Rejected = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueStatuses']/field[@name='RESOLVED']"
		[Register ("RESOLVED")]
		public const int Resolved = (int) 2;

		/// <summary>
		/// Java class reference for IssueStatuses. The status codes above are inlined into callers
		/// as C# constants, for example New as 0 and Resolved as 2, so they never pass through this
		/// handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/constants/IssueStatuses", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IssueStatuses); }
		}

		/// <summary>
		/// ID of the no-argument Java constructor, used only when the instance is exactly
		/// IssueStatuses.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telmeria.constants']/class[@name='IssueStatuses']/constructor[@name='IssueStatuses' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public IssueStatuses () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the body returns and no new Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// IssueStatuses is not sealed. For a managed subclass, the Java object is created
				// from GetType() with the ()V signature, so the subclass's own Java peer type is
				// instantiated instead of IssueStatuses.
				if (GetType () != typeof (IssueStatuses)) {
					// The new subclass handle is attached to this wrapper before its Java
					// constructor runs.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					// Runs the ()V constructor on the already attached subclass handle, then
					// returns so the IssueStatuses path below is skipped.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Only an exact IssueStatuses instance reaches this point, and it resolves the
				// constructor ID on first use.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocates the Java object and attaches its handle to this wrapper before the
				// constructor step.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				// Runs the Java ()V constructor on the handle that was just attached.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Wraps an existing Java IssueStatuses reference without calling any Java constructor.
		/// </summary>
		protected IssueStatuses (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Com.Telmeria.Constants {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']"
	[global::Android.Runtime.Register ("com/telmeria/constants/MessageColumns", DoNotGenerateAcw=true)]
	public class MessageColumns : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='AUTHOR']"
		[Register ("AUTHOR")]
		public const string Author = "author";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='BODY']"
		[Register ("BODY")]
		public const string Body = "body";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='CREATED_AT']"
		[Register ("CREATED_AT")]
		public const string CreatedAt = "created_at";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='INVISIBLE']"
		[Register ("INVISIBLE")]
		public const string Invisible = "invisible";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='IN_PROGRESS']"
		[Register ("IN_PROGRESS")]
		public const string InProgress = "in_progress";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='ISSUE_ID']"
		[Register ("ISSUE_ID")]
		public const string IssueId = "issue_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='MESSAGE_ID']"
		[Register ("MESSAGE_ID")]
		public const string MessageId = "message_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='MESSAGE_SEEN']"
		[Register ("MESSAGE_SEEN")]
		public const string MessageSeen = "message_seen";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='META']"
		[Register ("META")]
		public const string Meta = "meta";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='ORIGIN']"
		[Register ("ORIGIN")]
		public const string Origin = "origin";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='SCREENSHOT']"
		[Register ("SCREENSHOT")]
		public const string Screenshot = "screenshot";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='MessageColumns']/field[@name='TYPE']"
		[Register ("TYPE")]
		public const string Type = "type";

		/// <summary>
		/// Java class reference for MessageColumns. Its members are all C# constants, so only
		/// ThresholdClass uses this handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/constants/MessageColumns", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MessageColumns); }
		}

		/// <summary>
		/// Wraps an existing Java MessageColumns reference; this is the class's only constructor.
		/// </summary>
		protected MessageColumns (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Com.Telmeria.Constants {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.constants']/class[@name='SectionsColumns']"
	[global::Android.Runtime.Register ("com/telmeria/constants/SectionsColumns", DoNotGenerateAcw=true)]
	public class SectionsColumns : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='SectionsColumns']/field[@name='PUBLISH_ID']"
		[Register ("PUBLISH_ID")]
		public const string PublishId = "publish_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='SectionsColumns']/field[@name='SECTION_ID']"
		[Register ("SECTION_ID")]
		public const string SectionId = "section_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='SectionsColumns']/field[@name='TITLE']"
		[Register ("TITLE")]
		public const string Title = "title";

		/// <summary>
		/// Java class reference for SectionsColumns, used only by ThresholdClass.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/constants/SectionsColumns", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SectionsColumns); }
		}

		/// <summary>
		/// Wraps an existing Java SectionsColumns reference; this is the class's only constructor.
		/// </summary>
		protected SectionsColumns (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Com.Telmeria.Constants {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.constants']/class[@name='Tables']"
	[global::Android.Runtime.Register ("com/telmeria/constants/Tables", DoNotGenerateAcw=true)]
	public class Tables : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='Tables']/field[@name='FAQS']"
		[Register ("FAQS")]
		public const string Faqs = "faqs";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='Tables']/field[@name='ISSUES']"
		[Register ("ISSUES")]
		public const string Issues = "issues";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='Tables']/field[@name='MESSAGES']"
		[Register ("MESSAGES")]
		public const string Messages = "messages";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.constants']/class[@name='Tables']/field[@name='SECTIONS']"
		[Register ("SECTIONS")]
		public const string Sections = "sections";

		/// <summary>
		/// Java class reference for Tables, used only by ThresholdClass, because the table names
		/// are C# constants.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/constants/Tables", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Tables); }
		}

		/// <summary>
		/// Wraps an existing Java Tables reference; this is the class's only constructor.
		/// </summary>
		protected Tables (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
