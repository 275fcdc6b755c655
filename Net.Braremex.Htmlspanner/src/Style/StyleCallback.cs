/*
 * Lets C# call the Java class net.braremex.htmlspanner.style.StyleCallback through JNI, using its
 * applySpan with an HtmlSpanner and a SpannableStringBuilder. Calls from C# look up the Java class
 * and method once, keep the IDs in static fields, and invoke Java on the wrapped handle. Calls
 * from Java into a managed override come in through a cached delegate that wraps the arguments and
 * forwards to ApplySpan.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Net.Braremex.Htmlspanner.Style {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleCallback']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/StyleCallback", DoNotGenerateAcw=true)]
	public partial class StyleCallback : global::Java.Lang.Object, ISpanCallback {

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass stores the class handle in java_class_handle on first use and returns the
		/// stored handle after that, so later calls skip the class search.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/style/StyleCallback", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StyleCallback); }
		}

		static IntPtr id_ctor_Lnet_braremex_htmlspanner_FontFamily_Lnet_braremex_htmlspanner_style_Style_II;

		/// <summary>
		/// The runtime uses this to wrap an existing Java instance; transfer says whether the
		/// wrapper takes over the given reference.
		/// </summary>
		protected StyleCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ApplySpan names this method; it builds the delegate Java calls
		/// on the first request and returns the same one afterwards.
		/// </summary>
		static Delegate GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler ()
		{
			if (cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == null)
				cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_);
			return cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		}

		/// <summary>
		/// Java enters here; the handles belong to the calling JNI frame, so they are wrapped with
		/// DoNotTransfer and left for Java to release.
		/// </summary>
		static void n_ApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			StyleCallback __this = global::Java.Lang.Object.GetObject<StyleCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			HtmlSpanner p0 = global::Java.Lang.Object.GetObject<HtmlSpanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySpan (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
	
		[Register ("applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V", "GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler")]
		public virtual void ApplySpan (HtmlSpanner p0, global::Android.Text.SpannableStringBuilder p1)
		{
			// The method ID is resolved from the name and JNI signature on first use and cached;
			// CallVoidMethod then dispatches virtually in Java.
			if (id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == IntPtr.Zero)
				id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNIEnv.GetMethodID (class_ref, "applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V");
			JNIEnv.CallVoidMethod (Handle, id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_, new JValue (p0), new JValue (p1));
		}
}
}
