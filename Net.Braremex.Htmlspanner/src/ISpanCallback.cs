/*
 * Binds the Java SpanCallback interface, whose single method takes an HtmlSpanner and a
 * SpannableStringBuilder and returns nothing. ApplySpan forwards a managed call to the wrapped
 * Java object through a method ID resolved on first use. The static handler and n_ApplySpan carry
 * a call from Java to a managed implementation. The constructor validates the handle and keeps a
 * global reference to the object's runtime class until Dispose releases it.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='SpanCallback']"
	[Android.Runtime.Register ("net/braremex/htmlspanner/SpanCallback", DoNotGenerateAcw=true)]
	internal class ISpanCallbackInvoker : Java.Lang.Object, global::Net.Braremex.Htmlspanner.ISpanCallback {

		/// <summary>
		/// Global reference to the concrete class of the wrapped object, used for the method lookup
		/// and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='SpanCallback']/method[@name='applySpan' and count(parameter)=2 and parameter[1][@type='net.braremex.htmlspanner.HtmlSpanner'] and parameter[2][@type='android.text.SpannableStringBuilder']]"
		[Register ("applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V", "GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler")]
		public void ApplySpan (global::Net.Braremex.Htmlspanner.HtmlSpanner p0, global::Android.Text.SpannableStringBuilder p1)
		{
			// Resolved on the first call and cached in this instance, since class_ref names the
			// runtime class of this particular object.
			if (id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == IntPtr.Zero)
				id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNIEnv.GetMethodID (class_ref, "applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V");
			// Each argument is passed as a JValue holding its Java handle. The method returns
			// void, so there is no result to wrap or release.
			JNIEnv.CallVoidMethod  (Handle, id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_, new JValue (p0), new JValue (p1));
		}

		static IntPtr java_class_ref = JNIEnv.FindClass ("net/braremex/htmlspanner/SpanCallback");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISpanCallbackInvoker); }
		}

		IntPtr id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		/// <summary>
		/// Validate type-checks the handle before the base constructor takes it over, so a
		/// mismatched handle throws InvalidCastException instead of producing a wrapper.
		/// </summary>
		public ISpanCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference lasts only for the current JNI frame, so it is copied to a
			// global reference and then released.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public static new global::Net.Braremex.Htmlspanner.ISpanCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.ISpanCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "net.braremex.htmlspanner.SpanCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Resetting class_ref after the delete stops a repeated Dispose from releasing the
			// same global reference again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		static Delegate cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		static Delegate GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler ()
		{
			// The delegate is built once and held in a static field, so the same instance is
			// handed out on every request.
			if (cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == null)
				cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_);
			return cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		}

		static void n_ApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.ISpanCallback __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.ISpanCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both arguments are borrowed from the Java caller's frame, so each wrapper is created
			// with DoNotTransfer and never deletes those references.
			global::Net.Braremex.Htmlspanner.HtmlSpanner p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySpan (p0, p1);
		}

	}
}
