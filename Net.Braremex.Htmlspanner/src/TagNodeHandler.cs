/*
 * Lets C# use and subclass an abstract Java handler that holds a spanner and can append new lines
 * to a SpannableStringBuilder. Each member caches its JNI method ID on first use. It makes a
 * virtual call when the runtime type matches ThresholdType and a nonvirtual call to the base Java
 * implementation otherwise. Java reaches C# overrides through the n_ callbacks, which the
 * Get…Handler methods named in the Register attributes supply. TagNodeHandlerInvoker is the
 * concrete type used to wrap Java instances, because the abstract class itself cannot be
 * instantiated.
 */
using System;
using Android.Runtime;
using Android.Text;

namespace Net.Braremex.Htmlspanner {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='TagNodeHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/TagNodeHandler", DoNotGenerateAcw=true)]
	public abstract partial class TagNodeHandler : global::Java.Lang.Object {

		/// <summary>
		/// Filled on the first read of class_ref and shared by every instance and by
		/// TagNodeHandlerInvoker.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;

		static Delegate cb_getSpanner;
		static IntPtr id_getSpanner;

		static Delegate cb_appendNewLine_Landroid_text_SpannableStringBuilder_;
		static IntPtr id_appendNewLine_Landroid_text_SpannableStringBuilder_;

		static Delegate cb_rendersContent;
		static IntPtr id_rendersContent;

		static Delegate cb_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_;
		static IntPtr id_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_;

		protected TagNodeHandler (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// When the type is exactly TagNodeHandler, this branch allocates the abstract Java class
		/// directly. Any subclass instead takes the GetType branch, which builds its own registered
		/// Java type.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public TagNodeHandler ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue[] noArgs = new JValue [0];
			// A C# subclass gets a Java object of its own registered type, so Java dispatch
			// reaches its overrides.
			if (GetType () != typeof (TagNodeHandler)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", noArgs), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", noArgs);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, noArgs), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, noArgs);
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/TagNodeHandler", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TagNodeHandler); }
		}

		static Delegate GetGetSpannerHandler ()
		{
			if (cb_getSpanner == null)
				cb_getSpanner = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetSpanner));
			return cb_getSpanner;
		}

		static IntPtr n_GetSpanner (IntPtr jnienv, IntPtr native__this)
		{
			TagNodeHandler __this = global::Java.Lang.Object.GetObject<TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Spanner);
		}

		/// <summary>
		/// A C# subclass takes the nonvirtual path to the base Java getter, which keeps an override
		/// that calls base from recursing. In that path the method ID is looked up fresh on every
		/// call.
		/// </summary>
		protected virtual HtmlSpanner Spanner {
			[Register ("getSpanner", "()Lnet/braremex/htmlspanner/HtmlSpanner;", "GetGetSpannerHandler")]
			get {
				if (id_getSpanner == IntPtr.Zero)
					id_getSpanner = JNIEnv.GetMethodID (class_ref, "getSpanner", "()Lnet/braremex/htmlspanner/HtmlSpanner;");

				IntPtr result;
				if (GetType () == ThresholdType)
					result = JNIEnv.CallObjectMethod (Handle, id_getSpanner);
				else
					result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSpanner", "()Lnet/braremex/htmlspanner/HtmlSpanner;"));
				return global::Java.Lang.Object.GetObject<HtmlSpanner> (result, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetAppendNewLine_Landroid_text_SpannableStringBuilder_Handler ()
		{
			if (cb_appendNewLine_Landroid_text_SpannableStringBuilder_ == null)
				cb_appendNewLine_Landroid_text_SpannableStringBuilder_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, bool> (n_AppendNewLine_Landroid_text_SpannableStringBuilder_));
			return cb_appendNewLine_Landroid_text_SpannableStringBuilder_;
		}

		/// <summary>
		/// The builder reference remains owned by Java. The bool from the virtual AppendNewLine
		/// goes straight back to the Java caller.
		/// </summary>
		static bool n_AppendNewLine_Landroid_text_SpannableStringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			TagNodeHandler __this = global::Java.Lang.Object.GetObject<TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			SpannableStringBuilder p0 = global::Java.Lang.Object.GetObject<SpannableStringBuilder> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AppendNewLine (p0);
			return __ret;
		}

		static Delegate GetRendersContentHandler ()
		{
			if (cb_rendersContent == null)
				cb_rendersContent = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_RendersContent));
			return cb_rendersContent;
		}

		static bool n_RendersContent (IntPtr jnienv, IntPtr native__this)
		{
			TagNodeHandler __this = global::Java.Lang.Object.GetObject<TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RendersContent ();
		}

		/// <summary>
		/// The runtime type picks the path: an exact match calls virtually, and anything else calls
		/// the TagNodeHandler implementation directly.
		/// </summary>
		[Register ("rendersContent", "()Z", "GetRendersContentHandler")]
		public virtual bool RendersContent ()
		{
			if (id_rendersContent == IntPtr.Zero)
				id_rendersContent = JNIEnv.GetMethodID (class_ref, "rendersContent", "()Z");

			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_rendersContent);
			return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "rendersContent", "()Z"));
		}

		static Delegate GetSetSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_Handler ()
		{
			if (cb_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ == null)
				cb_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_));
			return cb_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_;
		}

		static void n_SetSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			TagNodeHandler __this = global::Java.Lang.Object.GetObject<TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			HtmlSpanner p0 = global::Java.Lang.Object.GetObject<HtmlSpanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSpanner (p0);
		}

		/// <summary>
		/// The builder is passed as a single JValue, with the same dispatch rule as RendersContent.
		/// </summary>
		[Register ("appendNewLine", "(Landroid/text/SpannableStringBuilder;)Z", "GetAppendNewLine_Landroid_text_SpannableStringBuilder_Handler")]
		protected virtual bool AppendNewLine (SpannableStringBuilder p0)
		{
			if (id_appendNewLine_Landroid_text_SpannableStringBuilder_ == IntPtr.Zero)
				id_appendNewLine_Landroid_text_SpannableStringBuilder_ = JNIEnv.GetMethodID (class_ref, "appendNewLine", "(Landroid/text/SpannableStringBuilder;)Z");
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_appendNewLine_Landroid_text_SpannableStringBuilder_, new JValue (p0));
			return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendNewLine", "(Landroid/text/SpannableStringBuilder;)Z"), new JValue (p0));
		}

		/// <summary>
		/// Java calls into an override through n_SetSpanner, while C# callers reach Java through
		/// this method.
		/// </summary>
		[Register ("setSpanner", "(Lnet/braremex/htmlspanner/HtmlSpanner;)V", "GetSetSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_Handler")]
		public virtual void SetSpanner (HtmlSpanner p0)
		{
			if (id_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ == IntPtr.Zero)
				id_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ = JNIEnv.GetMethodID (class_ref, "setSpanner", "(Lnet/braremex/htmlspanner/HtmlSpanner;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSpanner", "(Lnet/braremex/htmlspanner/HtmlSpanner;)V"), new JValue (p0));
		}
	}

	/// <summary>
	/// This type is registered under the same Java class name, so a Java handler of any concrete
	/// subclass can be given a managed wrapper.
	/// </summary>
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/TagNodeHandler", DoNotGenerateAcw=true)]
	internal class TagNodeHandlerInvoker : TagNodeHandler {

		public TagNodeHandlerInvoker (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}

		/// <summary>
		/// Returning the invoker's own type makes GetType() equal ThresholdType, so every call
		/// through a wrapper is virtual and runs the real Java subclass implementation.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (TagNodeHandlerInvoker); }
		}
	}
}
