/*
 * Connects the Java class com/telmeria/app/ActionBarHelperNative to a managed subclass of
 * ActionBarHelper, so that Java calls to its action-bar and menu-item methods run the managed
 * overrides. Each bound method has the same three parts: a static delegate cache, a Get…Handler
 * method that fills that cache on first use, and a static n_ callback. The callback turns the raw
 * JNI pointers back into managed objects and then makes a virtual call on the resolved instance.
 * The Java class reference is looked up once and shared by every instance through
 * java_class_handle.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Telmeria.App {
	[Register ("com/telmeria/app/ActionBarHelperNative", DoNotGenerateAcw=true)]
	public partial class ActionBarHelperNative : global::Com.Telmeria.App.ActionBarHelper {
		/// <summary>
		/// The `new` hides the base class's Tag, and Register maps this constant to the Java field
		/// TAG. Because it is a const, callers compile its value into their own code, so changing
		/// it only takes effect where they are rebuilt.
		/// </summary>
		[Register ("TAG")]
		public new const string Tag = (string) "TelmeRiaDebug";
		/// <summary>
		/// Holds the JNI class reference once it has been found; the class_ref getter fills it and
		/// then reuses it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass takes the handle by ref, so only the first access does the lookup and
				// later accesses return the stored reference.
				return JNIEnv.FindClass ("com/telmeria/app/ActionBarHelperNative", ref java_class_handle);
			}
		}

		/// <summary>
		/// Returns this class's own Java handle rather than the parent's, so the base type resolves
		/// against com/telmeria/app/ActionBarHelperNative.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by naming the managed type that matches that Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ActionBarHelperNative); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this wrapper takes over
		/// the JNI reference or leaves it with the caller.
		/// </summary>
		protected ActionBarHelperNative (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Slot for a constructor method ID taking an Activity; nothing in this class reads or
		/// writes it.
		/// </summary>
		static IntPtr id_ctor_Landroid_app_Activity_;
		/// <summary>
		/// Caches the delegate for clearFocus(MenuItem) so the wrapper is built once, not on every
		/// call.
		/// </summary>
		static Delegate cb_clearFocus_Landroid_view_MenuItem_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request by wrapping n_ClearFocus_Landroid_view_MenuItem_
		/// with JNINativeWrapper, then returns the cached copy on every later request.
		/// </summary>
		static Delegate GetClearFocus_Landroid_view_MenuItem_Handler ()
		{
			if (cb_clearFocus_Landroid_view_MenuItem_ == null)
				cb_clearFocus_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ClearFocus_Landroid_view_MenuItem_);
			return cb_clearFocus_Landroid_view_MenuItem_;
		}

		/// <summary>
		/// Entry point for Java: jnienv is the JNI environment, native__this is the Java receiver
		/// and native_p0 is the MenuItem reference.
		/// </summary>
		static void n_ClearFocus_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the incoming local reference owned by the JNI caller, so the
			// managed wrapper does not release it.
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so any subclass override of ClearFocus receives the call from Java.
			__this.ClearFocus (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Slot for the clearFocus method ID; nothing in this class reads or writes it.
		/// </summary>
		static IntPtr id_clearFocus_Landroid_view_MenuItem_;

		static Delegate cb_collapseActionView_Landroid_view_MenuItem_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy cache pattern as the clearFocus handler, here wrapping the collapseActionView
		/// callback.
		/// </summary>
		static Delegate GetCollapseActionView_Landroid_view_MenuItem_Handler ()
		{
			if (cb_collapseActionView_Landroid_view_MenuItem_ == null)
				cb_collapseActionView_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CollapseActionView_Landroid_view_MenuItem_);
			return cb_collapseActionView_Landroid_view_MenuItem_;
		}

		static void n_CollapseActionView_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiver and the MenuItem the same way as the other callbacks, without
			// taking ownership of either reference.
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CollapseActionView (p0);
		}
#pragma warning restore 0169

		static IntPtr id_collapseActionView_Landroid_view_MenuItem_;

		static Delegate cb_getQuery_Landroid_view_MenuItem_;
#pragma warning disable 0169
		/// <summary>
		/// Uses a Func delegate instead of an Action because getQuery returns a value to Java.
		/// </summary>
		static Delegate GetGetQuery_Landroid_view_MenuItem_Handler ()
		{
			if (cb_getQuery_Landroid_view_MenuItem_ == null)
				cb_getQuery_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetQuery_Landroid_view_MenuItem_);
			return cb_getQuery_Landroid_view_MenuItem_;
		}

		static IntPtr n_GetQuery_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed string from GetQuery is turned into a new Java string reference with
			// NewString, and that handle is what Java receives.
			var __ret = JNIEnv.NewString (__this.GetQuery (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getQuery_Landroid_view_MenuItem_;

		static Delegate cb_setDisplayHomeAsUpEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for setDisplayHomeAsUpEnabled(boolean); the Z in the name is
		/// the JNI signature letter for boolean.
		/// </summary>
		static Delegate GetSetDisplayHomeAsUpEnabled_ZHandler ()
		{
			if (cb_setDisplayHomeAsUpEnabled_Z == null)
				cb_setDisplayHomeAsUpEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDisplayHomeAsUpEnabled_Z);
			return cb_setDisplayHomeAsUpEnabled_Z;
		}

		/// <summary>
		/// The boolean comes in as a bool value, not a reference, so unlike the MenuItem callbacks
		/// only the receiver needs resolving.
		/// </summary>
		static void n_SetDisplayHomeAsUpEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDisplayHomeAsUpEnabled (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDisplayHomeAsUpEnabled_Z;

		static Delegate cb_setNavigationMode_I;
#pragma warning disable 0169
		static Delegate GetSetNavigationMode_IHandler ()
		{
			if (cb_setNavigationMode_I == null)
				cb_setNavigationMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNavigationMode_I);
			return cb_setNavigationMode_I;
		}

		static void n_SetNavigationMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int is passed on unchanged; this wrapper checks nothing about its range.
			__this.SetNavigationMode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setNavigationMode_I;

		static Delegate cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the two-argument method that attaches an expand/collapse
		/// listener to a menu item.
		/// </summary>
		static Delegate GetSetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_Handler ()
		{
			if (cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ == null)
				cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_);
			return cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;
		}

		static void n_SetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second Java reference is resolved as the SimpleMenuItemCompat.IMenuItemActions
			// interface, so any Java object of that type arrives as an interface wrapper.
			global::Com.Telmeria.View.SimpleMenuItemCompat.IMenuItemActions p1 = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.SimpleMenuItemCompat.IMenuItemActions> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Receives both the menu item and its listener in one call, in the same order as in
			// the Java signature.
			__this.SetOnActionExpandListener (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;

		static Delegate cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;
#pragma warning disable 0169
		/// <summary>
		/// Same pattern as the expand listener, but for the query-text listener type.
		/// </summary>
		static Delegate GetSetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_Handler ()
		{
			if (cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ == null)
				cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_);
			return cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;
		}

		static void n_SetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Resolved as IQueryTextActions; like the other arguments, the reference stays owned
			// by the caller.
			global::Com.Telmeria.View.SimpleMenuItemCompat.IQueryTextActions p1 = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.SimpleMenuItemCompat.IQueryTextActions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetOnQueryTextListener (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;

		static Delegate cb_setSupportProgressBarIndeterminateVisibility_Z;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for the boolean progress-visibility setter.
		/// </summary>
		static Delegate GetSetSupportProgressBarIndeterminateVisibility_ZHandler ()
		{
			if (cb_setSupportProgressBarIndeterminateVisibility_Z == null)
				cb_setSupportProgressBarIndeterminateVisibility_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSupportProgressBarIndeterminateVisibility_Z);
			return cb_setSupportProgressBarIndeterminateVisibility_Z;
		}

		static void n_SetSupportProgressBarIndeterminateVisibility_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the bool straight to the managed override.
			__this.SetSupportProgressBarIndeterminateVisibility (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setSupportProgressBarIndeterminateVisibility_Z;

		static Delegate cb_setTitle_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setTitle(String).
		/// </summary>
		static Delegate GetSetTitle_Ljava_lang_String_Handler ()
		{
			if (cb_setTitle_Ljava_lang_String_ == null)
				cb_setTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitle_Ljava_lang_String_);
			return cb_setTitle_Ljava_lang_String_;
		}

		static void n_SetTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString reads the Java string into a new managed string, leaving the JNI reference
			// with the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTitle (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setTitle_Ljava_lang_String_;

		static Delegate cb_supportRequestWindowFeature_I;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for supportRequestWindowFeature(int).
		/// </summary>
		static Delegate GetSupportRequestWindowFeature_IHandler ()
		{
			if (cb_supportRequestWindowFeature_I == null)
				cb_supportRequestWindowFeature_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SupportRequestWindowFeature_I);
			return cb_supportRequestWindowFeature_I;
		}

		static void n_SupportRequestWindowFeature_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Telmeria.App.ActionBarHelperNative __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the int unchanged; this wrapper attaches no meaning to the value.
			__this.SupportRequestWindowFeature (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Slot for the supportRequestWindowFeature method ID; nothing in this class reads or
		/// writes it.
		/// </summary>
		static IntPtr id_supportRequestWindowFeature_I;
	}
}
