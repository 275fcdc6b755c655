/*
 * Lets managed code use a Java object that implements the FontResolver interface, and lets Java
 * call into a managed implementation of that interface. Managed callers use the four font
 * properties and GetFont. Each one looks up its JNI method ID on first use, calls it on Handle and
 * wraps the Java FontFamily it returns. The constructor checks the handle's type and keeps a
 * global reference to its runtime class; every method lookup uses that reference, and Dispose
 * releases it. In the other direction, each static handler caches a delegate to an n_ method. That
 * method finds the managed object behind the Java reference, calls its member and returns the
 * result as a local reference.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']"
	[Android.Runtime.Register ("net/braremex/htmlspanner/FontResolver", DoNotGenerateAcw=true)]
	internal class IFontResolverInvoker : Java.Lang.Object, global::Net.Braremex.Htmlspanner.IFontResolver {

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not to the interface.
		/// Method IDs are resolved against it, so they match the concrete Java implementation. It
		/// is set once in the constructor and reset to IntPtr.Zero in Dispose.
		/// </summary>
		IntPtr class_ref;

		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']/method[@name='getDefaultFont' and count(parameter)=0]"
		public global::Net.Braremex.Htmlspanner.FontFamily DefaultFont {
			get {
				// The ID starts as IntPtr.Zero, so only the first read pays for GetMethodID. Later
				// reads reuse the value stored in this instance's field, which is per instance
				// because class_ref can differ between instances.
				if (id_getDefaultFont == IntPtr.Zero)
					id_getDefaultFont = JNIEnv.GetMethodID (class_ref, "getDefaultFont", "()Lnet/braremex/htmlspanner/FontFamily;");
				// TransferLocalRef hands the local reference from CallObjectMethod over to the
				// returned wrapper, which then owns it, so no DeleteLocalRef is needed here.
				return GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getDefaultFont), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']/method[@name='getMonoSpaceFont' and count(parameter)=0]"
		public global::Net.Braremex.Htmlspanner.FontFamily MonoSpaceFont {
			get {
				if (id_getMonoSpaceFont == IntPtr.Zero)
					id_getMonoSpaceFont = JNIEnv.GetMethodID (class_ref, "getMonoSpaceFont", "()Lnet/braremex/htmlspanner/FontFamily;");
				return GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getMonoSpaceFont), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']/method[@name='getSansSerifFont' and count(parameter)=0]"
		public global::Net.Braremex.Htmlspanner.FontFamily SansSerifFont {
			get {
				if (id_getSansSerifFont == IntPtr.Zero)
					id_getSansSerifFont = JNIEnv.GetMethodID (class_ref, "getSansSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;");
				return GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getSansSerifFont), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']/method[@name='getSerifFont' and count(parameter)=0]"
		public global::Net.Braremex.Htmlspanner.FontFamily SerifFont {
			get {
				if (id_getSerifFont == IntPtr.Zero)
					id_getSerifFont = JNIEnv.GetMethodID (class_ref, "getSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;");
				return GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getSerifFont), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']/method[@name='getFont' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;", "GetGetFont_Ljava_lang_String_Handler")]
		public global::Net.Braremex.Htmlspanner.FontFamily GetFont (string p0)
		{
			// Uses the same lazy lookup as the properties; the signature string names the single
			// String parameter and the FontFamily return type, and the lookup matches on both.
			if (id_getFont_Ljava_lang_String_ == IntPtr.Zero)
				id_getFont_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;");
			// The managed string is copied into a new Java string held by a local reference,
			// because the JNI call can take only Java objects as arguments.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Net.Braremex.Htmlspanner.FontFamily __ret = GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getFont_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The Java string is needed only for the call, and the result is already wrapped. Its
			// local reference is therefore freed now rather than at the end of the JNI frame.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		/// <summary>
		/// Static reference to the FontResolver interface itself, found once when the type is first
		/// used; Validate checks every incoming handle against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("net/braremex/htmlspanner/FontResolver");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFontResolverInvoker); }
		}

		IntPtr id_getDefaultFont;
		IntPtr id_getMonoSpaceFont;
		IntPtr id_getSansSerifFont;
		IntPtr id_getSerifFont;
		IntPtr id_getFont_Ljava_lang_String_;
		/// <summary>
		/// Validate runs as the argument to the base constructor, so a handle of the wrong type
		/// throws before the base class takes ownership of it.
		/// </summary>
		public IFontResolverInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference so later calls can use it, and then the
			// local one is released.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Hides the inherited GetObject so that callers get the object typed as IFontResolver.
		/// </summary>
		public static new global::Net.Braremex.Htmlspanner.IFontResolver GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// For example, a handle to a Java class that does not implement FontResolver fails
			// IsInstanceOf, and the exception message names that class alongside the expected
			// interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "net.braremex.htmlspanner.FontResolver"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The check together with the reset to IntPtr.Zero makes a second Dispose skip
			// DeleteGlobalRef rather than release the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		static Delegate cb_getDefaultFont;
		static Delegate GetGetDefaultFontHandler ()
		{
			// The delegate is created once and kept in a static field, so every later request
			// returns the same instance and it stays reachable while the type is loaded.
			if (cb_getDefaultFont == null)
				cb_getDefaultFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultFont);
			return cb_getDefaultFont;
		}

		static IntPtr n_GetDefaultFont (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller's frame, so
			// the wrapper must not delete it.
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed FontFamily into a new local reference, which is
			// what the Java caller receives as the return value.
			return JNIEnv.ToLocalJniHandle (__this.DefaultFont);
		}

		static Delegate cb_getMonoSpaceFont;
		static Delegate GetGetMonoSpaceFontHandler ()
		{
			if (cb_getMonoSpaceFont == null)
				cb_getMonoSpaceFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonoSpaceFont);
			return cb_getMonoSpaceFont;
		}

		static IntPtr n_GetMonoSpaceFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MonoSpaceFont);
		}

		static Delegate cb_getSansSerifFont;
		static Delegate GetGetSansSerifFontHandler ()
		{
			if (cb_getSansSerifFont == null)
				cb_getSansSerifFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSansSerifFont);
			return cb_getSansSerifFont;
		}

		static IntPtr n_GetSansSerifFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SansSerifFont);
		}

		static Delegate cb_getSerifFont;
		static Delegate GetGetSerifFontHandler ()
		{
			if (cb_getSerifFont == null)
				cb_getSerifFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSerifFont);
			return cb_getSerifFont;
		}

		static IntPtr n_GetSerifFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SerifFont);
		}

		static Delegate cb_getFont_Ljava_lang_String_;
		static Delegate GetGetFont_Ljava_lang_String_Handler ()
		{
			if (cb_getFont_Ljava_lang_String_ == null)
				cb_getFont_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFont_Ljava_lang_String_);
			return cb_getFont_Ljava_lang_String_;
		}

		static IntPtr n_GetFont_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string argument is copied into a managed string; DoNotTransfer leaves its
			// reference with the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed GetFont result goes through the same conversion to a local reference as
			// the property handlers above.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFont (p0));
			return __ret;
		}

	}
}
