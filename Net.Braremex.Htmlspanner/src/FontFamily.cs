/*
 * Wraps a Java font-family object so managed code can read and set its regular, bold, italic and
 * bold-italic typefaces, read its name and read its fake-bold and fake-italic flags. Each property
 * accessor looks up its Java method ID once against the class reference from class_ref, stores it
 * in a static field and then calls into Java. The ThresholdType check picks either a virtual or a
 * non-virtual call. For every registered accessor, a handler method builds a cached delegate
 * around a static n_ callback. Java uses that callback to reach a managed override, which unwraps
 * the receiver and runs the managed property.
 */
using System;

using Android.Runtime;

namespace Net.Braremex.Htmlspanner {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/FontFamily", DoNotGenerateAcw=true)]
	public partial class FontFamily : global::Java.Lang.Object {
		/// <summary>
		/// Each getter resolves its Java method ID once, then uses the threshold check below to
		/// choose between a virtual and a non-virtual call.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Typeface BoldItalicTypeface {
			// The JNI signature here takes no arguments and returns a Typeface. It must match the
			// string passed to GetMethodID below, or the lookup finds no method.
			[Register ("getBoldItalicTypeface", "()Landroid/graphics/Typeface;", "GetGetBoldItalicTypefaceHandler")]
			get {
				// IntPtr.Zero means the ID has not been resolved yet. If two threads race here,
				// both just do the same lookup.
				if (id_getBoldItalicTypeface == IntPtr.Zero)
					id_getBoldItalicTypeface = JNIEnv.GetMethodID (class_ref, "getBoldItalicTypeface", "()Landroid/graphics/Typeface;");
				// The Java call returns a new local reference. TransferLocalRef hands it to the
				// returned wrapper, which releases it, so it must not be deleted again here.
				try {
					// Virtual dispatch is used only when the runtime type is exactly FontFamily,
					// so Java-side overrides still apply. A managed subclass takes the non-virtual
					// path on this class, because a virtual call would come back through the
					// registered callback into the managed override and recurse without end.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getBoldItalicTypeface), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoldItalicTypeface", "()Landroid/graphics/Typeface;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The signature takes one Typeface and returns void (V). The getter and setter are
			// separate Java methods, so each has its own Register entry and its own connector.
			[Register ("setBoldItalicTypeface", "(Landroid/graphics/Typeface;)V", "GetSetBoldItalicTypeface_Landroid_graphics_Typeface_Handler")]
			set {
				// The setter caches its ID in its own field because its name and signature differ
				// from the getter's. The getter's ID cannot be reused here.
				if (id_setBoldItalicTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_setBoldItalicTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setBoldItalicTypeface", "(Landroid/graphics/Typeface;)V");
				// The threshold rule is the same as in the getter. Nothing comes back from a void
				// call, so no reference is handed over and no try block is needed. The non-virtual
				// branch looks up its ID against ThresholdClass on each call instead of reading
				// the cached field.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setBoldItalicTypeface_Landroid_graphics_Typeface_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBoldItalicTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// The delegate is kept in a static field so it stays alive for as long as Java holds the
		/// native pointer to it.
		/// </summary>
		static Delegate cb_getBoldItalicTypeface;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given as the third Register argument. Renaming
		/// either one breaks overriding the property from a managed subclass.
		/// </summary>
		static Delegate GetGetBoldItalicTypefaceHandler ()
		{
			// CreateDelegate wraps n_GetBoldItalicTypeface in a delegate Java can call. The Func
			// shape is JNI environment pointer, receiver handle, then returned object handle. It
			// must line up with the Java method's signature.
			if (cb_getBoldItalicTypeface == null)
				cb_getBoldItalicTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBoldItalicTypeface);
			// After the first call, every call returns the same delegate instance.
			return cb_getBoldItalicTypeface;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides the getter. The receiver handle
		/// belongs to the Java caller, hence DoNotTransfer.
		/// </summary>
		static IntPtr n_GetBoldItalicTypeface (IntPtr jnienv, IntPtr native__this)
		{
			// GetObject finds the managed peer for the Java receiver. When the receiver was
			// created from a managed subclass, it returns that subclass object. The property read
			// below then runs the override.
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a fresh local reference for the Java caller to own.
			return JNIEnv.ToLocalJniHandle (__this.BoldItalicTypeface);
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the setter's callback delegate for the same lifetime reason as
		/// cb_getBoldItalicTypeface.
		/// </summary>
		static Delegate cb_setBoldItalicTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		/// <summary>
		/// The setter connector named in the setter's Register attribute. Its Action shape is
		/// environment, receiver and argument handle, with no return value, to match a void Java
		/// method.
		/// </summary>
		static Delegate GetSetBoldItalicTypeface_Landroid_graphics_Typeface_Handler ()
		{
			// The delegate is built on the first call only. Later calls return the stored one.
			if (cb_setBoldItalicTypeface_Landroid_graphics_Typeface_ == null)
				cb_setBoldItalicTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBoldItalicTypeface_Landroid_graphics_Typeface_);
			return cb_setBoldItalicTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Both incoming handles are borrowed from the Java caller, so neither wrapper takes
		/// ownership of them.
		/// </summary>
		static void n_SetBoldItalicTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The receiver is looked up without taking over its reference, so the Java caller's
			// handle is left intact.
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Typeface handle is wrapped the same way. Its managed wrapper does not
			// release it.
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The assignment goes through the virtual managed setter, so a subclass override
			// receives the value Java passed in.
			__this.BoldItalicTypeface = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the getter first runs, then shared by every instance. The getter's virtual
		/// path reuses this cached ID.
		/// </summary>
		static IntPtr id_getBoldItalicTypeface;
		/// <summary>
		/// The setter's cached ID follows the same lazy, zero-means-unresolved rule as the
		/// getter's.
		/// </summary>
		static IntPtr id_setBoldItalicTypeface_Landroid_graphics_Typeface_;
		/// <summary>
		/// Same ID caching and dispatch rules as BoldItalicTypeface.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Typeface BoldTypeface {
			// The name and signature in this attribute must match the strings given to both
			// GetMethodID calls in the getter.
			[Register ("getBoldTypeface", "()Landroid/graphics/Typeface;", "GetGetBoldTypefaceHandler")]
			get {
				// The ID is looked up through class_ref, so the class reference is resolved first
				// if this is the first call on the class.
				if (id_getBoldTypeface == IntPtr.Zero)
					id_getBoldTypeface = JNIEnv.GetMethodID (class_ref, "getBoldTypeface", "()Landroid/graphics/Typeface;");
				try {
					// A managed subclass takes the non-virtual branch, so it reaches the Java
					// implementation on this class rather than looping back into its own override.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getBoldTypeface), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoldTypeface", "()Landroid/graphics/Typeface;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The setter is registered separately from the getter, with a void signature that
			// takes one Typeface.
			[Register ("setBoldTypeface", "(Landroid/graphics/Typeface;)V", "GetSetBoldTypeface_Landroid_graphics_Typeface_Handler")]
			set {
				// The setter ID is looked up once and stored apart from the getter's ID.
				if (id_setBoldTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_setBoldTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setBoldTypeface", "(Landroid/graphics/Typeface;)V");
				// The threshold check works as in the getter. The value is passed to Java wrapped
				// in a JValue.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setBoldTypeface_Landroid_graphics_Typeface_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBoldTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Kept in a static field so Java can keep calling the getter callback for as long as it
		/// holds the pointer.
		/// </summary>
		static Delegate cb_getBoldTypeface;
#pragma warning disable 0169
		/// <summary>
		/// The connector method named in the getter's Register attribute. It builds the delegate on
		/// first use only.
		/// </summary>
		static Delegate GetGetBoldTypefaceHandler ()
		{
			if (cb_getBoldTypeface == null)
				cb_getBoldTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBoldTypeface);
			return cb_getBoldTypeface;
		}

		/// <summary>
		/// Runs when Java calls getBoldTypeface on an object backed by a managed subclass. It
		/// returns a new local reference that the Java side owns.
		/// </summary>
		static IntPtr n_GetBoldTypeface (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed property read dispatches to the override. The resulting wrapper is
			// turned into a handle for Java.
			return JNIEnv.ToLocalJniHandle (__this.BoldTypeface);
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the setter callback for BoldTypeface under the same lifetime rule as the other
		/// delegate fields.
		/// </summary>
		static Delegate cb_setBoldTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		/// <summary>
		/// The setter connector. Its Action shape matches a void method with one object argument.
		/// </summary>
		static Delegate GetSetBoldTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setBoldTypeface_Landroid_graphics_Typeface_ == null)
				cb_setBoldTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBoldTypeface_Landroid_graphics_Typeface_);
			return cb_setBoldTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Both handles are borrowed from Java, as in the bold-italic setter callback.
		/// </summary>
		static void n_SetBoldTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigning through the property lets a managed override of the BoldTypeface setter
			// see the value.
			__this.BoldTypeface = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The bold getter's cached ID stays zero until the getter first runs.
		/// </summary>
		static IntPtr id_getBoldTypeface;
		/// <summary>
		/// The bold setter's cached ID is resolved on its own first use.
		/// </summary>
		static IntPtr id_setBoldTypeface_Landroid_graphics_Typeface_;
		/// <summary>
		/// Same ID caching and dispatch rules as BoldItalicTypeface.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Typeface DefaultTypeface {
			// The getter signature and name must agree with the strings in both branches below.
			[Register ("getDefaultTypeface", "()Landroid/graphics/Typeface;", "GetGetDefaultTypefaceHandler")]
			get {
				// The ID is resolved once against class_ref and reused on the virtual path.
				if (id_getDefaultTypeface == IntPtr.Zero)
					id_getDefaultTypeface = JNIEnv.GetMethodID (class_ref, "getDefaultTypeface", "()Landroid/graphics/Typeface;");
				try {
					// An exact FontFamily instance uses virtual dispatch. A managed subclass uses
					// the non-virtual call on ThresholdClass.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDefaultTypeface), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultTypeface", "()Landroid/graphics/Typeface;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// A void, one-argument setter signature with its own connector name.
			[Register ("setDefaultTypeface", "(Landroid/graphics/Typeface;)V", "GetSetDefaultTypeface_Landroid_graphics_Typeface_Handler")]
			set {
				// The setter ID is looked up lazily and kept apart from the getter's.
				if (id_setDefaultTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_setDefaultTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setDefaultTypeface", "(Landroid/graphics/Typeface;)V");
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDefaultTypeface_Landroid_graphics_Typeface_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDefaultTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Keeps the DefaultTypeface getter callback alive while Java holds its pointer.
		/// </summary>
		static Delegate cb_getDefaultTypeface;
#pragma warning disable 0169
		static Delegate GetGetDefaultTypefaceHandler ()
		{
			if (cb_getDefaultTypeface == null)
				cb_getDefaultTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultTypeface);
			return cb_getDefaultTypeface;
		}

		/// <summary>
		/// Java's route into a managed override of DefaultTypeface. The returned handle is a new
		/// local reference for the caller.
		/// </summary>
		static IntPtr n_GetDefaultTypeface (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultTypeface);
		}
#pragma warning restore 0169

		static Delegate cb_setDefaultTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static Delegate GetSetDefaultTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setDefaultTypeface_Landroid_graphics_Typeface_ == null)
				cb_setDefaultTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDefaultTypeface_Landroid_graphics_Typeface_);
			return cb_setDefaultTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Neither wrapper created here takes over the Java-owned handles.
		/// </summary>
		static void n_SetDefaultTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The assignment runs the managed setter, override included.
			__this.DefaultTypeface = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both DefaultTypeface IDs start at zero and are filled in on the first call of each
		/// accessor.
		/// </summary>
		static IntPtr id_getDefaultTypeface;
		static IntPtr id_setDefaultTypeface_Landroid_graphics_Typeface_;
		/// <summary>
		/// A boolean result is returned by value, so no reference needs to be released.
		/// </summary>
		public virtual unsafe bool IsFakeBold {
			// The Z return code marks a Java boolean. No setter is registered, so the property is
			// read-only from managed code.
			[Register ("isFakeBold", "()Z", "GetIsFakeBoldHandler")]
			get {
				// The ID is resolved once, then shared by every FontFamily instance.
				if (id_isFakeBold == IntPtr.Zero)
					id_isFakeBold = JNIEnv.GetMethodID (class_ref, "isFakeBold", "()Z");
				try {
					// The same threshold rule as the typeface getters. The boolean comes back
					// directly from the call.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isFakeBold);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFakeBold", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isFakeBold;
#pragma warning disable 0169
		/// <summary>
		/// The connector for isFakeBold. Its Func ends in bool because the Java method returns a
		/// boolean instead of an object handle.
		/// </summary>
		static Delegate GetIsFakeBoldHandler ()
		{
			if (cb_isFakeBold == null)
				cb_isFakeBold = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFakeBold);
			return cb_isFakeBold;
		}

		/// <summary>
		/// The boolean is returned to Java as is, so there is no handle to create or release.
		/// </summary>
		static bool n_IsFakeBold (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The read dispatches to a managed override if the receiver's peer is a subclass.
			return __this.IsFakeBold;
		}
#pragma warning restore 0169

		/// <summary>
		/// The cached ID for isFakeBold. It is zero until the first read.
		/// </summary>
		static IntPtr id_isFakeBold;
		/// <summary>
		/// A read-only boolean property with the same caching and dispatch pattern as IsFakeBold.
		/// </summary>
		public virtual unsafe bool IsFakeItalic {
			[Register ("isFakeItalic", "()Z", "GetIsFakeItalicHandler")]
			get {
				if (id_isFakeItalic == IntPtr.Zero)
					id_isFakeItalic = JNIEnv.GetMethodID (class_ref, "isFakeItalic", "()Z");
				try {
					// A subclass instance goes non-virtual so its own override is not re-entered
					// through Java.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isFakeItalic);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFakeItalic", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isFakeItalic;
#pragma warning disable 0169
		/// <summary>
		/// The connector for isFakeItalic. It builds the delegate on first use.
		/// </summary>
		static Delegate GetIsFakeItalicHandler ()
		{
			if (cb_isFakeItalic == null)
				cb_isFakeItalic = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFakeItalic);
			return cb_isFakeItalic;
		}

		/// <summary>
		/// The callback for a managed override of IsFakeItalic. It returns the boolean directly.
		/// </summary>
		static bool n_IsFakeItalic (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFakeItalic;
		}
#pragma warning restore 0169

		/// <summary>
		/// The cached ID for isFakeItalic, filled on first read.
		/// </summary>
		static IntPtr id_isFakeItalic;
		/// <summary>
		/// Same ID caching and dispatch rules as BoldItalicTypeface.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Typeface ItalicTypeface {
			// The name and signature here must match both GetMethodID strings in this getter.
			[Register ("getItalicTypeface", "()Landroid/graphics/Typeface;", "GetGetItalicTypefaceHandler")]
			get {
				if (id_getItalicTypeface == IntPtr.Zero)
					id_getItalicTypeface = JNIEnv.GetMethodID (class_ref, "getItalicTypeface", "()Landroid/graphics/Typeface;");
				try {
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getItalicTypeface), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItalicTypeface", "()Landroid/graphics/Typeface;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The setter for ItalicTypeface, registered with a void, one-Typeface signature.
			[Register ("setItalicTypeface", "(Landroid/graphics/Typeface;)V", "GetSetItalicTypeface_Landroid_graphics_Typeface_Handler")]
			set {
				if (id_setItalicTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_setItalicTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setItalicTypeface", "(Landroid/graphics/Typeface;)V");
				// The threshold check picks virtual or non-virtual dispatch exactly as the getter
				// does.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setItalicTypeface_Landroid_graphics_Typeface_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setItalicTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (value));
			}
		}

		static Delegate cb_getItalicTypeface;
#pragma warning disable 0169
		static Delegate GetGetItalicTypefaceHandler ()
		{
			if (cb_getItalicTypeface == null)
				cb_getItalicTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetItalicTypeface);
			return cb_getItalicTypeface;
		}

		/// <summary>
		/// Java calls this for a managed override of getItalicTypeface. The caller owns the
		/// returned local reference.
		/// </summary>
		static IntPtr n_GetItalicTypeface (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ItalicTypeface);
		}
#pragma warning restore 0169

		static Delegate cb_setItalicTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static Delegate GetSetItalicTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setItalicTypeface_Landroid_graphics_Typeface_ == null)
				cb_setItalicTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetItalicTypeface_Landroid_graphics_Typeface_);
			return cb_setItalicTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// The receiver and argument handles are borrowed, so both wrappers use DoNotTransfer.
		/// </summary>
		static void n_SetItalicTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ItalicTypeface = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and setter IDs for ItalicTypeface are cached independently, each zero until
		/// first use.
		/// </summary>
		static IntPtr id_getItalicTypeface;
		static IntPtr id_setItalicTypeface_Landroid_graphics_Typeface_;
		/// <summary>
		/// A read-only string property. Only getName is registered, so there is no managed setter.
		/// </summary>
		public virtual unsafe string Name {
			// The signature returns a Java String, which is turned into a managed string instead
			// of an object wrapper.
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {
					// GetString copies the Java string into a managed string and releases the
					// local reference because of TransferLocalRef.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getName;
#pragma warning disable 0169
		/// <summary>
		/// The connector for getName. It returns an IntPtr because the string goes back to Java as
		/// a handle.
		/// </summary>
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Runs when a managed subclass overrides Name, and returns its value to Java as a Java
		/// string.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A new Java string is created on every callback and handed to the caller as a local
			// reference.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		/// <summary>
		/// The cached ID for getName, resolved on the getter's first call.
		/// </summary>
		static IntPtr id_getName;
		/// <summary>
		/// Starts at zero and is filled in through the ref argument in class_ref. It is shared by
		/// every lookup in this class.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass caches a global class reference in java_class_handle on first use. Later reads
		/// return that cached handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Every method ID lookup in this class goes through here. The class is therefore
				// found once and reused for all of them.
				return JNIEnv.FindClass ("net/braremex/htmlspanner/FontFamily", ref java_class_handle);
			}
		}

		static IntPtr id_ctor_Ljava_lang_String_Landroid_graphics_Typeface_;

		/// <summary>
		/// Wraps an existing Java FontFamily. The transfer argument decides whether this wrapper
		/// takes over, and later releases, the reference.
		/// </summary>
		protected FontFamily (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The class against which the non-virtual calls in the getters are made.
		/// </summary>
		protected override IntPtr ThresholdClass {
			// Returning class_ref makes the non-virtual calls run this class's Java
			// implementation, even for subclass instances.
			get { return class_ref; }
		}

		/// <summary>
		/// The getters compare GetType() against this value. Only an exact match takes the virtual
		/// path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			// Managed subclasses return a different Type here, so they take the non-virtual branch
			// in every accessor.
			get { return typeof (FontFamily); }
		}
	}
}
