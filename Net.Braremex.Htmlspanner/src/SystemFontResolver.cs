/*
 * Gives C# access to a Java font-resolver object and lets Java call back into C# overrides of it.
 * C#-to-Java calls go through CallFontGetter, CallFontSetter or a direct CallObjectMethod. Each
 * looks up a JNI method ID on first use and caches it in a static field that every instance
 * shares. Java-to-C# calls enter through the static n_ methods, whose delegates are created on
 * demand by the Get…Handler methods named in each Register attribute. Each n_ method wraps the
 * Java reference as the managed instance and calls the virtual member, so a C# subclass override
 * answers Java.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner {

	[global::Android.Runtime.Register ("net/braremex/htmlspanner/SystemFontResolver", DoNotGenerateAcw=true)]
	public partial class SystemFontResolver : global::Java.Lang.Object, IFontResolver {

		/// <summary>
		/// The getter signature takes no arguments and returns a FontFamily, and the setter
		/// signature takes a FontFamily and returns void. CallFontGetter and CallFontSetter both
		/// rely on these, so they fit only properties of exactly this shape.
		/// </summary>
		const string FontFamilySignature = "()Lnet/braremex/htmlspanner/FontFamily;";
		const string SetFontFamilySignature = "(Lnet/braremex/htmlspanner/FontFamily;)V";

		/// <summary>
		/// Filled by JNIEnv.FindClass through class_ref and reused on every later lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Stays zero until an instance whose runtime type is exactly SystemFontResolver is
		/// constructed.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// Each cb_ field keeps one delegate created on first request, so the same callback is
		/// handed out every time and stays reachable. Each id_ field beside it is zero until the
		/// matching Java method is first looked up.
		/// </summary>
		static Delegate cb_getDefaultFont;
		static Delegate cb_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_;
		static IntPtr id_getDefaultFont;
		static IntPtr id_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_;

		static Delegate cb_getMonoSpaceFont;
		static IntPtr id_getMonoSpaceFont;

		static Delegate cb_getSansSerifFont;
		static Delegate cb_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
		static IntPtr id_getSansSerifFont;
		static IntPtr id_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_;

		static Delegate cb_getSerifFont;
		static Delegate cb_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
		static IntPtr id_getSerifFont;
		static IntPtr id_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_;

		static Delegate cb_getFont_Ljava_lang_String_;
		static IntPtr id_getFont_Ljava_lang_String_;

		static Delegate cb_resolveFont_Ljava_lang_String_;
		static IntPtr id_resolveFont_Ljava_lang_String_;

		/// <summary>
		/// Wraps a Java reference that already exists, for example when GetObject turns a handle
		/// returned from Java into a managed object. The transfer argument decides whether this
		/// wrapper takes over the reference.
		/// </summary>
		protected SystemFontResolver (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public SystemFontResolver ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, so creating a second one
			// would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			JValue[] noArgs = new JValue [0];
			// For a C# subclass, the Java object is created from the subclass's own registered
			// type, so Java calls on it reach the subclass overrides through the n_ callbacks.
			if (GetType () != typeof (SystemFontResolver)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", noArgs), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", noArgs);
				return;
			}

			// For the exact type, the Java constructor is found once, and the object is allocated
			// and initialised in two steps.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, noArgs), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, noArgs);
		}

		/// <summary>
		/// Passing java_class_handle by ref lets FindClass store the class reference on the first
		/// call, so later reads skip the lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/SystemFontResolver", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are the Java class and C# type that the accessors
		/// compare against when choosing between a virtual and a nonvirtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (SystemFontResolver); }
		}

		/// <summary>
		/// The methodId is passed by ref so that the caller's static field is filled on the first
		/// call. When the runtime type is exactly SystemFontResolver, the call is an ordinary
		/// virtual one. For a subclass it is nonvirtual and targets the SystemFontResolver
		/// implementation, so a C# override that calls base does not dispatch back into itself. In
		/// that branch the method ID is looked up on every call rather than taken from the cache.
		/// </summary>
		FontFamily CallFontGetter (ref IntPtr methodId, string methodName)
		{
			if (methodId == IntPtr.Zero)
				methodId = JNIEnv.GetMethodID (class_ref, methodName, FontFamilySignature);

			IntPtr result;
			if (GetType () == ThresholdType)
				result = JNIEnv.CallObjectMethod (Handle, methodId);
			else
				result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, methodName, FontFamilySignature));
			// The wrapper takes over the local reference returned by Java, so no separate
			// DeleteLocalRef is needed here.
			return global::Java.Lang.Object.GetObject<FontFamily> (result, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The same virtual-versus-nonvirtual rule as CallFontGetter applies. The value travels as
		/// the only element of a one-element JValue argument array.
		/// </summary>
		void CallFontSetter (ref IntPtr methodId, string methodName, FontFamily value)
		{
			if (methodId == IntPtr.Zero)
				methodId = JNIEnv.GetMethodID (class_ref, methodName, SetFontFamilySignature);

			JValue[] args = new JValue [1];
			args [0] = new JValue (value);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, methodId, args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, methodName, SetFontFamilySignature), args);
		}

		/// <summary>
		/// The runtime finds this method by the name given in the getter's Register attribute and
		/// uses the returned delegate as the native implementation that Java calls.
		/// </summary>
		static Delegate GetGetDefaultFontHandler ()
		{
			if (cb_getDefaultFont == null)
				cb_getDefaultFont = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetDefaultFont));
			return cb_getDefaultFont;
		}

		/// <summary>
		/// DoNotTransfer is used because Java still owns native__this. Reading the virtual
		/// DefaultFont lets a C# override supply the value, and ToLocalJniHandle turns the result
		/// into a local reference that Java receives.
		/// </summary>
		static IntPtr n_GetDefaultFont (IntPtr jnienv, IntPtr native__this)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultFont);
		}

		static Delegate GetSetDefaultFont_Lnet_braremex_htmlspanner_FontFamily_Handler ()
		{
			if (cb_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_ == null)
				cb_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetDefaultFont_Lnet_braremex_htmlspanner_FontFamily_));
			return cb_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_;
		}

		/// <summary>
		/// The incoming FontFamily reference stays owned by Java. The wrapper only forwards it to
		/// the virtual setter.
		/// </summary>
		static void n_SetDefaultFont_Lnet_braremex_htmlspanner_FontFamily_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			FontFamily p0 = global::Java.Lang.Object.GetObject<FontFamily> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultFont = p0;
		}

		/// <summary>
		/// Both accessors share the font helpers, and their Register attributes name the handler
		/// methods above for the reverse direction.
		/// </summary>
		public virtual FontFamily DefaultFont {
			[Register ("getDefaultFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetDefaultFontHandler")]
			get { return CallFontGetter (ref id_getDefaultFont, "getDefaultFont"); }
			[Register ("setDefaultFont", "(Lnet/braremex/htmlspanner/FontFamily;)V", "GetSetDefaultFont_Lnet_braremex_htmlspanner_FontFamily_Handler")]
			set { CallFontSetter (ref id_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_, "setDefaultFont", value); }
		}

		static Delegate GetGetMonoSpaceFontHandler ()
		{
			if (cb_getMonoSpaceFont == null)
				cb_getMonoSpaceFont = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetMonoSpaceFont));
			return cb_getMonoSpaceFont;
		}

		static IntPtr n_GetMonoSpaceFont (IntPtr jnienv, IntPtr native__this)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MonoSpaceFont);
		}

		/// <summary>
		/// Only a getter is bound here, so there is no setter delegate or method ID for the
		/// monospace font.
		/// </summary>
		public virtual FontFamily MonoSpaceFont {
			[Register ("getMonoSpaceFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetMonoSpaceFontHandler")]
			get { return CallFontGetter (ref id_getMonoSpaceFont, "getMonoSpaceFont"); }
		}

		static Delegate GetGetSansSerifFontHandler ()
		{
			if (cb_getSansSerifFont == null)
				cb_getSansSerifFont = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetSansSerifFont));
			return cb_getSansSerifFont;
		}

		static IntPtr n_GetSansSerifFont (IntPtr jnienv, IntPtr native__this)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SansSerifFont);
		}

		static Delegate GetSetSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_Handler ()
		{
			if (cb_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_ == null)
				cb_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_));
			return cb_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
		}

		static void n_SetSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			FontFamily p0 = global::Java.Lang.Object.GetObject<FontFamily> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SansSerifFont = p0;
		}

		/// <summary>
		/// This follows the same pattern as DefaultFont, with its own cached IDs and delegates.
		/// </summary>
		public virtual FontFamily SansSerifFont {
			[Register ("getSansSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetSansSerifFontHandler")]
			get { return CallFontGetter (ref id_getSansSerifFont, "getSansSerifFont"); }
			[Register ("setSansSerifFont", "(Lnet/braremex/htmlspanner/FontFamily;)V", "GetSetSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_Handler")]
			set { CallFontSetter (ref id_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_, "setSansSerifFont", value); }
		}

		static Delegate GetGetSerifFontHandler ()
		{
			if (cb_getSerifFont == null)
				cb_getSerifFont = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetSerifFont));
			return cb_getSerifFont;
		}

		static IntPtr n_GetSerifFont (IntPtr jnienv, IntPtr native__this)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SerifFont);
		}

		static Delegate GetSetSerifFont_Lnet_braremex_htmlspanner_FontFamily_Handler ()
		{
			if (cb_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_ == null)
				cb_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetSerifFont_Lnet_braremex_htmlspanner_FontFamily_));
			return cb_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
		}

		static void n_SetSerifFont_Lnet_braremex_htmlspanner_FontFamily_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			FontFamily p0 = global::Java.Lang.Object.GetObject<FontFamily> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SerifFont = p0;
		}

		/// <summary>
		/// This follows the same pattern as DefaultFont, with its own cached IDs and delegates.
		/// </summary>
		public virtual FontFamily SerifFont {
			[Register ("getSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetSerifFontHandler")]
			get { return CallFontGetter (ref id_getSerifFont, "getSerifFont"); }
			[Register ("setSerifFont", "(Lnet/braremex/htmlspanner/FontFamily;)V", "GetSetSerifFont_Lnet_braremex_htmlspanner_FontFamily_Handler")]
			set { CallFontSetter (ref id_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_, "setSerifFont", value); }
		}

		static Delegate GetGetFont_Ljava_lang_String_Handler ()
		{
			if (cb_getFont_Ljava_lang_String_ == null)
				cb_getFont_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_GetFont_Ljava_lang_String_));
			return cb_getFont_Ljava_lang_String_;
		}

		static IntPtr n_GetFont_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string without taking ownership of
			// native_p0.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFont (p0));
			return __ret;
		}

		static Delegate GetResolveFont_Ljava_lang_String_Handler ()
		{
			if (cb_resolveFont_Ljava_lang_String_ == null)
				cb_resolveFont_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_ResolveFont_Ljava_lang_String_));
			return cb_resolveFont_Ljava_lang_String_;
		}

		static IntPtr n_ResolveFont_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SystemFontResolver __this = global::Java.Lang.Object.GetObject<SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is converted the same way as in the getFont callback, and then
			// passed to the protected virtual ResolveFont.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ResolveFont (p0));
			return __ret;
		}
	
		/// <summary>
		/// The managed string is converted to a Java string and passed to getFont through
		/// CallObjectMethod for every runtime type. The returned local reference is handed over to
		/// the wrapper.
		/// </summary>
		[Register ("getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;", "GetGetFont_Ljava_lang_String_Handler")]
		public virtual global::Net.Braremex.Htmlspanner.FontFamily GetFont (string p0)
		{
			if (id_getFont_Ljava_lang_String_ == IntPtr.Zero)
				id_getFont_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;");
			// The finally block deletes this local reference even when the Java call throws, so
			// repeated calls do not use up the local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getFont_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This uses the same string marshalling and cleanup as GetFont. Because it is protected,
		/// only subclasses call it directly, while Java reaches it through n_ResolveFont.
		/// </summary>
		[Register ("resolveFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;", "GetResolveFont_Ljava_lang_String_Handler")]
		protected virtual global::Net.Braremex.Htmlspanner.FontFamily ResolveFont (string p0)
		{
			if (id_resolveFont_Ljava_lang_String_ == IntPtr.Zero)
				id_resolveFont_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "resolveFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_resolveFont_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
}
}
