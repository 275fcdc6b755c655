/*
 * Wraps the Java SpanStack class so managed code can create one, push spans onto it, register
 * compiled CSS rules and apply the collected spans to a SpannableStringBuilder. Each public method
 * resolves its JNI method ID once into a static field and calls it on Handle. A static ID is
 * enough because class_ref always names the same Java class. Each Get…Handler caches a delegate to
 * an n_ method, which lets Java reach a managed subclass that overrides the method. The n_ method
 * finds the managed peer, wraps the arguments without taking ownership and calls the virtual
 * member.
 */
using System;
using Android.Runtime;
using Android.Text;
using Java.Interop;
using Java.Lang;
using Net.Braremex.Htmlspanner.Css;
namespace Net.Braremex.Htmlspanner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/SpanStack", DoNotGenerateAcw=true)]
	public partial class SpanStack : global::Java.Lang.Object
	{

		/// <summary>
		/// Holds the class handle once FindClass has found it. The new modifier hides the inherited
		/// member of the same name, so this class keeps its own cache.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The ref overload looks the class up only while java_class_handle is still
				// IntPtr.Zero and stores the result there, so later reads avoid the lookup.
				return JNIEnv.FindClass ("net/braremex/htmlspanner/SpanStack", ref java_class_handle);
			}
		}

		/// <summary>
		/// ApplySpans compares GetType() with ThresholdType and uses ThresholdClass as the class
		/// for its non-virtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SpanStack); }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new Java object; transfer tells
		/// the base class whether this wrapper now owns that reference.
		/// </summary>
		protected SpanStack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']/constructor[@name='SpanStack' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SpanStack () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java object already exists for this wrapper, so
			// creation is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs its own Java type, so the instance is created from the
				// Java type that corresponds to GetType() rather than from SpanStack's class.
				if (GetType () != typeof (SpanStack)) {
					// Creation takes two steps. StartCreateInstance creates the object and hands
					// its local reference to this wrapper, and then FinishCreateInstance runs the
					// "()V" constructor on that handle. This way the wrapper is linked before the
					// Java constructor executes.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// For SpanStack itself, the no-argument constructor ID is looked up once and
				// shared by all later instances through the static field.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
#pragma warning disable 0169
		static Delegate GetApplySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler ()
		{
			// The delegate is created on first request and cached statically, so Java always binds
			// to the same instance.
			if (cb_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == null)
				cb_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_);
			return cb_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		}

		static void n_ApplySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Java passes its own this. GetObject returns the managed peer, so when that peer is a
			// subclass, its override is the code that runs.
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySpans (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']/method[@name='applySpans' and count(parameter)=2 and parameter[1][@type='net.braremex.htmlspanner.HtmlSpanner'] and parameter[2][@type='android.text.SpannableStringBuilder']]"
		[Register ("applySpans", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V", "GetApplySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler")]
		public virtual void ApplySpans (global::Net.Braremex.Htmlspanner.HtmlSpanner p0, global::Android.Text.SpannableStringBuilder p1)
		{
			// The ID is static because class_ref is fixed for this class; the first call looks it
			// up and later calls reuse it.
			if (id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == IntPtr.Zero)
				id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNIEnv.GetMethodID (class_ref, "applySpans", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V");
			try {
				// For the exact type a virtual Java call is used, so the Java object's own applySpans
				// implementation runs. A managed subclass calls the Java base implementation
				// non-virtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		static Delegate cb_pushSpan_Ljava_lang_Object_II;
		static IntPtr id_pushSpan_Ljava_lang_Object_II;
#pragma warning disable 0169
		static Delegate GetPushSpan_Ljava_lang_Object_IIHandler ()
		{
			if (cb_pushSpan_Ljava_lang_Object_II == null)
				cb_pushSpan_Ljava_lang_Object_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_PushSpan_Ljava_lang_Object_II);
			return cb_pushSpan_Ljava_lang_Object_II;
		}

		static void n_PushSpan_Ljava_lang_Object_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// p1 and p2 arrive as plain ints, so only the object argument needs a managed wrapper.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PushSpan (p0, p1, p2);
		}
#pragma warning restore 0169

		static Delegate cb_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_;
		static IntPtr id_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_;
#pragma warning disable 0169
		static Delegate GetPushSpan_Lnet_braremex_htmlspanner_SpanCallback_Handler ()
		{
			if (cb_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_ == null)
				cb_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PushSpan_Lnet_braremex_htmlspanner_SpanCallback_);
			return cb_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_;
		}

		static void n_PushSpan_Lnet_braremex_htmlspanner_SpanCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The callback reference is borrowed from the Java caller and wrapped as ISpanCallback
			// without taking ownership.
			global::Net.Braremex.Htmlspanner.ISpanCallback p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.ISpanCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PushSpan (p0);
		}
#pragma warning restore 0169

		static Delegate cb_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_;
		static IntPtr id_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_;
#pragma warning disable 0169
		static Delegate GetRegisterCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_Handler ()
		{
			if (cb_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ == null)
				cb_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_);
			return cb_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_;
		}

		static void n_RegisterCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The rule arrives as a borrowed Java reference and is wrapped as CompiledRule with
			// DoNotTransfer.
			global::Net.Braremex.Htmlspanner.Css.CompiledRule p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Css.CompiledRule> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RegisterCompiledRule (p0);
		}
#pragma warning restore 0169

			/// <summary>
			/// This overload takes an object and two ints. Unlike ApplySpans, its Java call is
			/// always dispatched virtually, whatever the managed type.
			/// </summary>
			[Register ("pushSpan", "(Ljava/lang/Object;II)V", "GetPushSpan_Ljava_lang_Object_IIHandler")]
		public virtual void PushSpan (global::Java.Lang.Object p0, int p1, int p2)
		{
			if (id_pushSpan_Ljava_lang_Object_II == IntPtr.Zero)
				id_pushSpan_Ljava_lang_Object_II = JNIEnv.GetMethodID (class_ref, "pushSpan", "(Ljava/lang/Object;II)V");
			// The two ints are passed by value inside JValue; only p0 travels as an object
			// reference.
			JNIEnv.CallVoidMethod (Handle, id_pushSpan_Ljava_lang_Object_II, new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// The second pushSpan overload. Its signature string tells it apart from the (Object, int,
		/// int) form, and each overload keeps its own cached ID and delegate.
		/// </summary>
		[Register ("pushSpan", "(Lnet/braremex/htmlspanner/SpanCallback;)V", "GetPushSpan_Lnet_braremex_htmlspanner_SpanCallback_Handler")]
		public virtual void PushSpan (global::Net.Braremex.Htmlspanner.ISpanCallback p0)
		{
			if (id_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_ == IntPtr.Zero)
				id_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_ = JNIEnv.GetMethodID (class_ref, "pushSpan", "(Lnet/braremex/htmlspanner/SpanCallback;)V");
			JNIEnv.CallVoidMethod (Handle, id_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_, new JValue (p0));
		}

		[Register ("registerCompiledRule", "(Lnet/braremex/htmlspanner/css/CompiledRule;)V", "GetRegisterCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_Handler")]
		public virtual void RegisterCompiledRule (global::Net.Braremex.Htmlspanner.Css.CompiledRule p0)
		{
			if (id_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ == IntPtr.Zero)
				id_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ = JNIEnv.GetMethodID (class_ref, "registerCompiledRule", "(Lnet/braremex/htmlspanner/css/CompiledRule;)V");
			// Passes the rule's Java handle and returns nothing; like PushSpan, it uses a virtual
			// call regardless of the managed type.
			JNIEnv.CallVoidMethod (Handle, id_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_, new JValue (p0));
		}
}
}
