/*
 * Wraps the Java class net/braremex/htmlspanner/HtmlSpanner for C# through JNI, so C# code can
 * create one from an Android Context and turn an HTML string into an ISpannable. The class handle
 * and method IDs are looked up on first use and kept in static fields. A C# call to FromHtml goes
 * into Java. A Java call on an instance of a C# subclass comes back through n_FromHtml, whose
 * delegate GetFromHtml_Ljava_lang_String_Handler hands out, and reaches the C# FromHtml.
 */
using System;
using Android.Runtime;
using Android.Text;

namespace Net.Braremex.Htmlspanner {

	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/HtmlSpanner", DoNotGenerateAcw=true)]
	public partial class HtmlSpanner : global::Java.Lang.Object {

		/// <summary>
		/// Zero until the first read of class_ref; FindClass fills it through the ref and later
		/// reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/HtmlSpanner", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (HtmlSpanner); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference.
		/// </summary>
		protected HtmlSpanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/constructor[@name='HtmlSpanner' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public HtmlSpanner (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists, so a second one must not
			// be created.
			if (Handle != IntPtr.Zero)
				return;

			// A C# subclass needs a Java object of its own Java type, so Java calls on it can
			// reach its overrides.
			if (GetType () != typeof (HtmlSpanner)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, new JValue (p0));
		}

		static Delegate cb_fromHtml_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFromHtml_Ljava_lang_String_Handler ()
		{
			if (cb_fromHtml_Ljava_lang_String_ == null)
				cb_fromHtml_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FromHtml_Ljava_lang_String_);
			return cb_fromHtml_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's fromHtml on a subclass instance lands here; it calls the virtual FromHtml, so the
		/// C# override runs, and returns its result as a new local reference.
		/// </summary>
		static IntPtr n_FromHtml_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			HtmlSpanner __this = global::Java.Lang.Object.GetObject<HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FromHtml (p0));
		}
#pragma warning restore 0169

		static IntPtr id_fromHtml_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='fromHtml' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromHtml", "(Ljava/lang/String;)Landroid/text/Spannable;", "GetFromHtml_Ljava_lang_String_Handler")]
		public virtual ISpannable FromHtml (string p0)
		{
			if (id_fromHtml_Ljava_lang_String_ == IntPtr.Zero)
				id_fromHtml_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fromHtml", "(Ljava/lang/String;)Landroid/text/Spannable;");
			// The Java string is a local reference, freed in the finally block even when the call
			// throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				IntPtr __ret;
				// For a subclass, the Java HtmlSpanner method is called nonvirtually, so a C#
				// override that calls base.FromHtml does not loop back through n_FromHtml.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallObjectMethod (Handle, id_fromHtml_Ljava_lang_String_, new JValue (native_p0));
				else
					__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromHtml", "(Ljava/lang/String;)Landroid/text/Spannable;"), new JValue (native_p0));
				// TransferLocalRef gives the returned local reference to the wrapper, which frees
				// it.
				return global::Java.Lang.Object.GetObject<ISpannable> (__ret, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
