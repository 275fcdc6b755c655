/*
 * Exposes the Java class net/braremex/htmlspanner/handlers/TableHandler and its nested Table and
 * TableRowDrawable classes to managed code, and each wrapped member forwards to the Java
 * implementation through JNI. An outgoing call looks up its Java method ID once, caches it in a
 * static field, and then chooses virtual or nonvirtual dispatch by comparing the runtime type with
 * ThresholdType. The n_ methods carry calls the other way: Java invokes them, they recover the
 * managed object from the raw handle, and they call the virtual member so managed overrides run.
 * The Get...Handler methods build and cache those callback delegates, and each Register attribute
 * names one of them.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Net.Braremex.Htmlspanner.Handlers {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/TableHandler", DoNotGenerateAcw=true)]
	public partial class TableHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler {
		/// <summary>
		/// Holds the cached global reference to the Java class. It stays zero until class_ref first
		/// looks the class up, and FindClass reuses it after that. The new modifier hides the base
		/// class field, so each wrapper keeps its own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists, and transfer says whether this wrapper takes
		/// over the given reference. The runtime uses this path when a Java reference has to be
		/// surfaced as a TableHandler.
		/// </summary>
		protected TableHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler']/constructor[@name='TableHandler' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TableHandler () : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle. A nonzero Handle here therefore means a Java
			// peer was attached during base construction, and creating a second one would orphan
			// it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the class registered for
				// that subclass rather than from TableHandler. Java calls to the overridden
				// methods then reach the managed overrides; a plain TableHandler instance would
				// bypass them.
				if (GetType () != typeof (TableHandler)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Allocation and the constructor run are split, so SetHandle can bind the new
					// object to this wrapper before the Java constructor executes. SetHandle with
					// TransferLocalRef takes over the local reference that StartCreateInstance
					// returned.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The no-argument constructor's method ID is looked up once and then reused for
				// every later instance whose type is exactly TableHandler.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Resolves the Java class by its JNI name and caches the result in java_class_handle.
		/// Every cached method-ID lookup in this class goes through this property.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/TableHandler", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between this wrapper and any managed
		/// subclass. The dispatch check in each method compares the runtime type against them.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TableHandler); }
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI callback for setTableWidth on first request and keeps it in
		/// cb_setTableWidth_I. Later requests get the same delegate, and the static field keeps it
		/// reachable while native code holds it.
		/// </summary>
		static Delegate GetSetTableWidth_IHandler ()
		{
			if (cb_setTableWidth_I == null)
				cb_setTableWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTableWidth_I);
			return cb_setTableWidth_I;
		}

		/// <summary>
		/// Java calls this when a Java subclass invokes setTableWidth. It resolves the managed
		/// wrapper for native__this and calls the virtual SetTableWidth, so a managed override
		/// receives the value. DoNotTransfer leaves the caller's reference alone, because JNI owns
		/// the arguments of a native call.
		/// </summary>
		static void n_SetTableWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Net.Braremex.Htmlspanner.Handlers.TableHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTableWidth (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Same caching as the setTableWidth connector, here for the setTextColor callback.
		/// </summary>
		static Delegate GetSetTextColor_IHandler ()
		{
			if (cb_setTextColor_I == null)
				cb_setTextColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTextColor_I);
			return cb_setTextColor_I;
		}

		static void n_SetTextColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Net.Braremex.Htmlspanner.Handlers.TableHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextColor (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the setTextSize callback delegate. Its signature carries a float, matching the
		/// (F)V descriptor.
		/// </summary>
		static Delegate GetSetTextSize_FHandler ()
		{
			if (cb_setTextSize_F == null)
				cb_setTextSize_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetTextSize_F);
			return cb_setTextSize_F;
		}

		static void n_SetTextSize_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Net.Braremex.Htmlspanner.Handlers.TableHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextSize (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTypeFace_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setTypeFace_Landroid_graphics_Typeface_ == null)
				cb_setTypeFace_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTypeFace_Landroid_graphics_Typeface_);
			return cb_setTypeFace_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// The Typeface arrives as a raw handle and is wrapped with GetObject before it reaches the
		/// managed SetTypeFace, again without taking ownership of the reference.
		/// </summary>
		static void n_SetTypeFace_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Handlers.TableHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTypeFace (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// These method IDs and delegates stay zero or null until first use and are then shared by
		/// all instances. JNI method IDs remain valid while the Java class stays loaded.
		/// </summary>
		static IntPtr id_ctor;
		static Delegate cb_setTableWidth_I;
		static IntPtr id_setTableWidth_I;
		static Delegate cb_setTextColor_I;
		static IntPtr id_setTextColor_I;
		static Delegate cb_setTextSize_F;
		static IntPtr id_setTextSize_F;
		static Delegate cb_setTypeFace_Landroid_graphics_Typeface_;
		static IntPtr id_setTypeFace_Landroid_graphics_Typeface_;

		/// <summary>
		/// Calls Java setTableWidth(int). The method ID from class_ref is cached only for the
		/// exact-type path.
		/// </summary>
		[Register ("setTableWidth", "(I)V", "GetSetTableWidth_IHandler")]
		public virtual void SetTableWidth (int p0)
		{
			if (id_setTableWidth_I == IntPtr.Zero)
				id_setTableWidth_I = JNIEnv.GetMethodID (class_ref, "setTableWidth", "(I)V");
			// An exact TableHandler uses a virtual call, so Java picks the most derived
			// implementation. A managed subclass's Java peer overrides setTableWidth and forwards
			// to managed code, so a virtual call made from a base call would loop back into the
			// override. The nonvirtual call runs TableHandler's own Java body instead, and that
			// path fetches the method ID on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setTableWidth_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTableWidth", "(I)V"), new JValue (p0));
		}

		/// <summary>
		/// Applies the lookup-and-dispatch pattern of SetTableWidth to Java setTextColor(int).
		/// </summary>
		[Register ("setTextColor", "(I)V", "GetSetTextColor_IHandler")]
		public virtual void SetTextColor (int p0)
		{
			if (id_setTextColor_I == IntPtr.Zero)
				id_setTextColor_I = JNIEnv.GetMethodID (class_ref, "setTextColor", "(I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setTextColor_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextColor", "(I)V"), new JValue (p0));
		}

		/// <summary>
		/// Passes a float through JValue to Java setTextSize, using the same threshold dispatch.
		/// </summary>
		[Register ("setTextSize", "(F)V", "GetSetTextSize_FHandler")]
		public virtual void SetTextSize (float p0)
		{
			if (id_setTextSize_F == IntPtr.Zero)
				id_setTextSize_F = JNIEnv.GetMethodID (class_ref, "setTextSize", "(F)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setTextSize_F, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextSize", "(F)V"), new JValue (p0));
		}

		/// <summary>
		/// Passes the Typeface through JValue, which carries its Java handle, to setTypeFace.
		/// </summary>
		[Register ("setTypeFace", "(Landroid/graphics/Typeface;)V", "GetSetTypeFace_Landroid_graphics_Typeface_Handler")]
		public virtual void SetTypeFace (global::Android.Graphics.Typeface p0)
		{
			if (id_setTypeFace_Landroid_graphics_Typeface_ == IntPtr.Zero)
				id_setTypeFace_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setTypeFace", "(Landroid/graphics/Typeface;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setTypeFace_Landroid_graphics_Typeface_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTypeFace", "(Landroid/graphics/Typeface;)V"), new JValue (p0));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler.Table']"
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/TableHandler$Table", DoNotGenerateAcw=true)]
		public partial class Table : global::Java.Lang.Object {
			/// <summary>
			/// Table wraps the Java TableHandler$Table object. Its class handle is cached here,
			/// separately from the outer class's handle.
			/// </summary>
			internal static new IntPtr java_class_handle;

			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/TableHandler$Table", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TableHandler.Table); }
			}

			static Delegate cb_getBottomRow;
#pragma warning disable 0169
			/// <summary>
			/// Creates and caches the callback for getBottomRow. The Func signature returns an
			/// IntPtr because the result travels back to Java as a handle.
			/// </summary>
			static Delegate GetGetBottomRowHandler ()
			{
				if (cb_getBottomRow == null)
					cb_getBottomRow = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBottomRow);
				return cb_getBottomRow;
			}

			static IntPtr n_GetBottomRow (IntPtr jnienv, IntPtr native__this)
			{
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle turns the managed list into a Java List local reference. That
				// reference becomes the JNI return value for the Java caller.
				return JavaList<global::Android.Text.ISpanned>.ToLocalJniHandle (__this.BottomRow);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler.Table']/method[@name='getBottomRow' and count(parameter)=0]"
			public virtual unsafe global::System.Collections.Generic.IList<global::Android.Text.ISpanned> BottomRow {
				// Each read returns a new wrapper over the java.util.List from getBottomRow, with
				// its elements exposed as ISpanned. TransferLocalRef lets the wrapper own the
				// local reference, so it is released when the wrapper is done.
				[Register ("getBottomRow", "()Ljava/util/List;", "GetGetBottomRowHandler")]
				get {
					if (id_getBottomRow == IntPtr.Zero)
						id_getBottomRow = JNIEnv.GetMethodID (class_ref, "getBottomRow", "()Ljava/util/List;");
					try {

						if (GetType () == ThresholdType)
							return JavaList<global::Android.Text.ISpanned>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getBottomRow), JniHandleOwnership.TransferLocalRef);
						else
							return JavaList<global::Android.Text.ISpanned>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBottomRow", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			static Delegate cb_isDrawBorder;
#pragma warning disable 0169
			static Delegate GetIsDrawBorderHandler ()
			{
				if (cb_isDrawBorder == null)
					cb_isDrawBorder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDrawBorder);
				return cb_isDrawBorder;
			}

			/// <summary>
			/// Returns the managed IsDrawBorder value to Java, so a managed override decides the
			/// answer.
			/// </summary>
			static bool n_IsDrawBorder (IntPtr jnienv, IntPtr native__this)
			{
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsDrawBorder;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler.Table']/method[@name='isDrawBorder' and count(parameter)=0]"
			public virtual unsafe bool IsDrawBorder {
				// Reads Java isDrawBorder() and passes the boolean returned by JNI straight
				// through.
				[Register ("isDrawBorder", "()Z", "GetIsDrawBorderHandler")]
				get {
					if (id_isDrawBorder == IntPtr.Zero)
						id_isDrawBorder = JNIEnv.GetMethodID (class_ref, "isDrawBorder", "()Z");
					try {

						if (GetType () == ThresholdType)
							return JNIEnv.CallBooleanMethod  (Handle, id_isDrawBorder);
						else
							return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDrawBorder", "()Z"));
					} finally {
					}
				}
			}

			static Delegate cb_getRows;
#pragma warning disable 0169
			static Delegate GetGetRowsHandler ()
			{
				if (cb_getRows == null)
					cb_getRows = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRows);
				return cb_getRows;
			}

			static IntPtr n_GetRows (IntPtr jnienv, IntPtr native__this)
			{
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the nested managed lists back into Java lists before returning them to
				// Java.
				return JavaList<global::System.Collections.Generic.IList<global::Android.Text.ISpanned>>.ToLocalJniHandle (__this.Rows);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler.Table']/method[@name='getRows' and count(parameter)=0]"
			public virtual unsafe global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<global::Android.Text.ISpanned>> Rows {
				// Each element of the outer java.util.List is itself exposed as a list of
				// ISpanned. For example, Rows[1][0] reads the first Spanned of the second inner
				// list. Each read creates fresh wrappers.
				[Register ("getRows", "()Ljava/util/List;", "GetGetRowsHandler")]
				get {
					if (id_getRows == IntPtr.Zero)
						id_getRows = JNIEnv.GetMethodID (class_ref, "getRows", "()Ljava/util/List;");
					try {

						if (GetType () == ThresholdType)
							return JavaList<global::System.Collections.Generic.IList<global::Android.Text.ISpanned>>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRows), JniHandleOwnership.TransferLocalRef);
						else
							return JavaList<global::System.Collections.Generic.IList<global::Android.Text.ISpanned>>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRows", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			static Delegate cb_addCell_Landroid_text_Spanned_;
#pragma warning disable 0169
			static Delegate GetAddCell_Landroid_text_Spanned_Handler ()
			{
				if (cb_addCell_Landroid_text_Spanned_ == null)
					cb_addCell_Landroid_text_Spanned_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddCell_Landroid_text_Spanned_);
				return cb_addCell_Landroid_text_Spanned_;
			}

			/// <summary>
			/// Java calls this to reach the managed AddCell, passing the cell as a raw handle.
			/// </summary>
			static void n_AddCell_Landroid_text_Spanned_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The cell handle is wrapped as ISpanned without taking ownership of the
				// reference.
				global::Android.Text.ISpanned p0 = global::Java.Lang.Object.GetObject<global::Android.Text.ISpanned> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AddCell (p0);
			}
#pragma warning restore 0169

			static Delegate cb_addRow;
#pragma warning disable 0169
			static Delegate GetAddRowHandler ()
			{
				if (cb_addRow == null)
					cb_addRow = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AddRow);
				return cb_addRow;
			}

			/// <summary>
			/// Forwards Java addRow to the managed AddRow. It takes no arguments beyond the target
			/// object.
			/// </summary>
			static void n_AddRow (IntPtr jnienv, IntPtr native__this)
			{
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.Table> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.AddRow ();
			}
#pragma warning restore 0169

			static IntPtr id_getBottomRow;
			static IntPtr id_isDrawBorder;
			static IntPtr id_getRows;
			static IntPtr id_addCell_Landroid_text_Spanned_;

			/// <summary>
			/// Sends the Spanned to Java addCell. The JValue carries the Spanned's handle, and the
			/// method ID is cached after the first lookup.
			/// </summary>
			[Register ("addCell", "(Landroid/text/Spanned;)V", "GetAddCell_Landroid_text_Spanned_Handler")]
			public virtual void AddCell (global::Android.Text.ISpanned p0)
			{
				if (id_addCell_Landroid_text_Spanned_ == IntPtr.Zero)
					id_addCell_Landroid_text_Spanned_ = JNIEnv.GetMethodID (class_ref, "addCell", "(Landroid/text/Spanned;)V");
				JNIEnv.CallVoidMethod (Handle, id_addCell_Landroid_text_Spanned_, new JValue (p0));
			}
			static IntPtr id_addRow;

			/// <summary>
			/// The only constructor takes an existing Java reference, so managed code receives
			/// Table instances from Java rather than creating them.
			/// </summary>
			protected Table (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler.Table']/method[@name='addRow' and count(parameter)=0]"
			[Register ("addRow", "()V", "GetAddRowHandler")]
			public virtual unsafe void AddRow ()
			{
				// Looks up and caches the addRow ID, then uses the same threshold dispatch as the
				// outer class's setters.
				if (id_addRow == IntPtr.Zero)
					id_addRow = JNIEnv.GetMethodID (class_ref, "addRow", "()V");
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_addRow);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addRow", "()V"));
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler.TableRowDrawable']"
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/TableHandler$TableRowDrawable", DoNotGenerateAcw=true)]
		public partial class TableRowDrawable : global::Android.Graphics.Drawables.Drawable {
			/// <summary>
			/// Wraps the Java TableRowDrawable. Opacity, Draw, SetAlpha and SetColorFilter override
			/// the managed Drawable members, so drawing code that reaches this object runs the Java
			/// implementations.
			/// </summary>
			internal static new IntPtr java_class_handle;

			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/TableHandler$TableRowDrawable", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TableHandler.TableRowDrawable); }
			}

			static Delegate cb_getOpacity;
#pragma warning disable 0169
			static Delegate GetGetOpacityHandler ()
			{
				if (cb_getOpacity == null)
					cb_getOpacity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOpacity);
				return cb_getOpacity;
			}

			/// <summary>
			/// Java calls this for getOpacity. It returns the managed Opacity value, which may come
			/// from a managed override.
			/// </summary>
			static int n_GetOpacity (IntPtr jnienv, IntPtr native__this)
			{
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.TableRowDrawable __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.TableRowDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Opacity;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='TableHandler.TableRowDrawable']/method[@name='getOpacity' and count(parameter)=0]"
			public override unsafe int Opacity {
				// Returns the int that Java getOpacity() reports, using virtual or nonvirtual
				// dispatch as above.
				[Register ("getOpacity", "()I", "GetGetOpacityHandler")]
				get {
					if (id_getOpacity == IntPtr.Zero)
						id_getOpacity = JNIEnv.GetMethodID (class_ref, "getOpacity", "()I");
					try {

						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getOpacity);
						else
							return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOpacity", "()I"));
					} finally {
					}
				}
			}

			static Delegate cb_draw_Landroid_graphics_Canvas_;
#pragma warning disable 0169
			static Delegate GetDraw_Landroid_graphics_Canvas_Handler ()
			{
				if (cb_draw_Landroid_graphics_Canvas_ == null)
					cb_draw_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Draw_Landroid_graphics_Canvas_);
				return cb_draw_Landroid_graphics_Canvas_;
			}

			static void n_Draw_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.TableRowDrawable __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.TableRowDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Canvas handle is wrapped without taking ownership before the managed Draw
				// runs.
				global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Draw (p0);
			}
#pragma warning restore 0169

			static Delegate cb_setAlpha_I;
#pragma warning disable 0169
			static Delegate GetSetAlpha_IHandler ()
			{
				if (cb_setAlpha_I == null)
					cb_setAlpha_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAlpha_I);
				return cb_setAlpha_I;
			}

			static void n_SetAlpha_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// Forwards the alpha int from Java to the managed SetAlpha unchanged.
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.TableRowDrawable __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.TableRowDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SetAlpha (p0);
			}
#pragma warning restore 0169

			static Delegate cb_setColorFilter_Landroid_graphics_ColorFilter_;
#pragma warning disable 0169
			static Delegate GetSetColorFilter_Landroid_graphics_ColorFilter_Handler ()
			{
				if (cb_setColorFilter_Landroid_graphics_ColorFilter_ == null)
					cb_setColorFilter_Landroid_graphics_ColorFilter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetColorFilter_Landroid_graphics_ColorFilter_);
				return cb_setColorFilter_Landroid_graphics_ColorFilter_;
			}

			static void n_SetColorFilter_Landroid_graphics_ColorFilter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Net.Braremex.Htmlspanner.Handlers.TableHandler.TableRowDrawable __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.TableHandler.TableRowDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the ColorFilter handle as a managed object for the managed SetColorFilter.
				global::Android.Graphics.ColorFilter p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.ColorFilter> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetColorFilter (p0);
			}
#pragma warning restore 0169

			static IntPtr id_getOpacity;
			static IntPtr id_draw_Landroid_graphics_Canvas_;
			static IntPtr id_setAlpha_I;
			static IntPtr id_setColorFilter_Landroid_graphics_ColorFilter_;

			/// <summary>
			/// Hands the Canvas to Java draw. An exact TableRowDrawable dispatches virtually, while
			/// a managed subclass calls the Java body nonvirtually.
			/// </summary>
			[Register ("draw", "(Landroid/graphics/Canvas;)V", "GetDraw_Landroid_graphics_Canvas_Handler")]
			public override void Draw (global::Android.Graphics.Canvas p0)
			{
				if (id_draw_Landroid_graphics_Canvas_ == IntPtr.Zero)
					id_draw_Landroid_graphics_Canvas_ = JNIEnv.GetMethodID (class_ref, "draw", "(Landroid/graphics/Canvas;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_draw_Landroid_graphics_Canvas_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "draw", "(Landroid/graphics/Canvas;)V"), new JValue (p0));
			}

			/// <summary>
			/// Passes the alpha int through to Java setAlpha with the same dispatch rule.
			/// </summary>
			[Register ("setAlpha", "(I)V", "GetSetAlpha_IHandler")]
			public override void SetAlpha (int p0)
			{
				if (id_setAlpha_I == IntPtr.Zero)
					id_setAlpha_I = JNIEnv.GetMethodID (class_ref, "setAlpha", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setAlpha_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAlpha", "(I)V"), new JValue (p0));
			}

			/// <summary>
			/// Passes the ColorFilter's handle to Java setColorFilter.
			/// </summary>
			[Register ("setColorFilter", "(Landroid/graphics/ColorFilter;)V", "GetSetColorFilter_Landroid_graphics_ColorFilter_Handler")]
			public override void SetColorFilter (global::Android.Graphics.ColorFilter p0)
			{
				if (id_setColorFilter_Landroid_graphics_ColorFilter_ == IntPtr.Zero)
					id_setColorFilter_Landroid_graphics_ColorFilter_ = JNIEnv.GetMethodID (class_ref, "setColorFilter", "(Landroid/graphics/ColorFilter;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setColorFilter_Landroid_graphics_ColorFilter_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setColorFilter", "(Landroid/graphics/ColorFilter;)V"), new JValue (p0));
			}

			/// <summary>
			/// The only constructor wraps an existing Java reference, so instances originate on the
			/// Java side.
			/// </summary>
			protected TableRowDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			static IntPtr id_ctor_Lnet_braremex_htmlspanner_handlers_TableHandler_Ljava_util_List_Z;
		}
	}
}
