/*
 * Lets .NET code call, and override, the Java class com/telmeria/app/ActionBarHelper through JNI.
 * Each Java method bound here has three parts. A public virtual method calls Java through a cached
 * method ID. A static n_ method is the entry point Java calls for a managed subclass. A handler
 * getter, named in that method's Register attribute, builds and caches the delegate for the entry
 * point. Calls outward go from managed code to Java; calls inward go from Java through n_ to the
 * virtual method, so a managed override runs. The state shared here is static caches of the class
 * handle, method IDs and delegates, each filled on first use.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria.App {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']"
	[global::Android.Runtime.Register ("com/telmeria/app/ActionBarHelper", DoNotGenerateAcw=true)]
	public abstract partial class ActionBarHelper : global::Java.Lang.Object {

		/// <summary>
		/// Mirrors the Java field TAG, which the Register attribute names. Because this is a const,
		/// callers get its value copied in when they compile, so changing it means rebuilding them.
		/// </summary>
		[Register ("TAG")]
		public const string Tag = (string) "TelmeRiaDebug";
		/// <summary>
		/// Cached JNI reference to the Java class. It is zero until class_ref first runs, and every
		/// method ID lookup below goes through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass searches only while the handle is still zero and stores the result
				// through the ref argument, so later reads return the cached reference.
				return JNIEnv.FindClass ("com/telmeria/app/ActionBarHelper", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementation the non-virtual branch of each bound method
		/// calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each bound method to choose between a virtual and a
		/// non-virtual Java call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ActionBarHelper); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base whether this wrapper
		/// takes over the given reference or leaves it with the caller. The class is abstract, so
		/// this runs only through a subclass constructor.
		/// </summary>
		protected ActionBarHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for n_ClearFocus, null until its getter first runs. Keeping it in a static
		/// field stops the garbage collector from reclaiming it while Java holds the native pointer
		/// made from it.
		/// </summary>
		static Delegate cb_clearFocus_Landroid_view_MenuItem_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ClearFocus names this getter, so the runtime finds it by name
		/// when it registers the native method for a Java subclass; renaming it breaks that lookup.
		/// </summary>
		static Delegate GetClearFocus_Landroid_view_MenuItem_Handler ()
		{
			// Built once; later calls hand back the same delegate, so the native pointer Java
			// holds stays the same.
			if (cb_clearFocus_Landroid_view_MenuItem_ == null)
				cb_clearFocus_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ClearFocus_Landroid_view_MenuItem_);
			return cb_clearFocus_Landroid_view_MenuItem_;
		}

		/// <summary>
		/// Java calls this with the JNI environment, the Java this and the MenuItem argument, all
		/// as raw references.
		/// </summary>
		static void n_ClearFocus_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer: these references belong to the Java caller's frame, so the wrappers
			// must not release them.
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual method, so a managed override of ClearFocus is what runs.
			__this.ClearFocus (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI ID of clearFocus on this class; zero means it has not been looked up yet.
		/// </summary>
		static IntPtr id_clearFocus_Landroid_view_MenuItem_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='clearFocus' and count(parameter)=1 and parameter[1][@type='android.view.MenuItem']]"
		[Register ("clearFocus", "(Landroid/view/MenuItem;)V", "GetClearFocus_Landroid_view_MenuItem_Handler")]
		public virtual void ClearFocus (global::Android.Views.IMenuItem p0)
		{
			// The signature (Landroid/view/MenuItem;)V must match the Java method exactly, meaning
			// one MenuItem argument and a void return; any mismatch makes the lookup fail.
			if (id_clearFocus_Landroid_view_MenuItem_ == IntPtr.Zero)
				id_clearFocus_Landroid_view_MenuItem_ = JNIEnv.GetMethodID (class_ref, "clearFocus", "(Landroid/view/MenuItem;)V");
			try {
				// If the runtime type is exactly this class, a plain virtual Java call uses the
				// cached ID. Otherwise the object is a managed subclass. A virtual call would
				// reach its Java wrapper, come back through n_ClearFocus into the override, and
				// recurse. The non-virtual call runs this Java class's own clearFocus instead, and
				// it looks up the ID on every call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clearFocus_Landroid_view_MenuItem_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearFocus", "(Landroid/view/MenuItem;)V"), new JValue (p0));
			} finally {
			}
		}

		static Delegate cb_collapseActionView_Landroid_view_MenuItem_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for collapseActionView, found through the name given in that method's
		/// Register attribute.
		/// </summary>
		static Delegate GetCollapseActionView_Landroid_view_MenuItem_Handler ()
		{
			if (cb_collapseActionView_Landroid_view_MenuItem_ == null)
				cb_collapseActionView_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CollapseActionView_Landroid_view_MenuItem_);
			return cb_collapseActionView_Landroid_view_MenuItem_;
		}

		/// <summary>
		/// Follows the same steps as n_ClearFocus: both references are wrapped without taking
		/// ownership, then the virtual method is called.
		/// </summary>
		static void n_CollapseActionView_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CollapseActionView (p0);
		}
#pragma warning restore 0169

		static IntPtr id_collapseActionView_Landroid_view_MenuItem_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='collapseActionView' and count(parameter)=1 and parameter[1][@type='android.view.MenuItem']]"
		[Register ("collapseActionView", "(Landroid/view/MenuItem;)V", "GetCollapseActionView_Landroid_view_MenuItem_Handler")]
		public virtual void CollapseActionView (global::Android.Views.IMenuItem p0)
		{
			// The ID is looked up on class_ref, the same cached class that ThresholdClass returns.
			if (id_collapseActionView_Landroid_view_MenuItem_ == IntPtr.Zero)
				id_collapseActionView_Landroid_view_MenuItem_ = JNIEnv.GetMethodID (class_ref, "collapseActionView", "(Landroid/view/MenuItem;)V");
			try {
				// Same choice as in ClearFocus. This exact type gets a virtual call; a subclass
				// gets a non-virtual call on the Java class, so a base call from an override does
				// not loop back into it.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_collapseActionView_Landroid_view_MenuItem_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "collapseActionView", "(Landroid/view/MenuItem;)V"), new JValue (p0));
			} finally {
			}
		}

		static Delegate cb_getQuery_Landroid_view_MenuItem_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is a Func returning IntPtr, because this entry point has to hand a Java
		/// reference back as the method's result.
		/// </summary>
		static Delegate GetGetQuery_Landroid_view_MenuItem_Handler ()
		{
			if (cb_getQuery_Landroid_view_MenuItem_ == null)
				cb_getQuery_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetQuery_Landroid_view_MenuItem_);
			return cb_getQuery_Landroid_view_MenuItem_;
		}

		static IntPtr n_GetQuery_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new Java string, and its reference is returned to the
			// Java caller as the result of getQuery.
			IntPtr __ret = JNIEnv.NewString (__this.GetQuery (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getQuery_Landroid_view_MenuItem_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='getQuery' and count(parameter)=1 and parameter[1][@type='android.view.MenuItem']]"
		[Register ("getQuery", "(Landroid/view/MenuItem;)Ljava/lang/String;", "GetGetQuery_Landroid_view_MenuItem_Handler")]
		public virtual string GetQuery (global::Android.Views.IMenuItem p0)
		{
			// The signature ends in Ljava/lang/String;, so the call below uses CallObjectMethod
			// and not the void variant.
			if (id_getQuery_Landroid_view_MenuItem_ == IntPtr.Zero)
				id_getQuery_Landroid_view_MenuItem_ = JNIEnv.GetMethodID (class_ref, "getQuery", "(Landroid/view/MenuItem;)Ljava/lang/String;");
			try {
				// CallObjectMethod returns a local reference to the Java string. TransferLocalRef
				// lets GetString release that reference once it has copied the text, so no local
				// reference is left behind per call.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getQuery_Landroid_view_MenuItem_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getQuery", "(Landroid/view/MenuItem;)Ljava/lang/String;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_setDisplayHomeAsUpEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetDisplayHomeAsUpEnabled_ZHandler ()
		{
			// The Action takes a bool directly: a Java boolean (Z) crosses JNI as a primitive, so
			// p0 needs no wrapper lookup.
			if (cb_setDisplayHomeAsUpEnabled_Z == null)
				cb_setDisplayHomeAsUpEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDisplayHomeAsUpEnabled_Z);
			return cb_setDisplayHomeAsUpEnabled_Z;
		}

		static void n_SetDisplayHomeAsUpEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Only the Java this needs a managed wrapper here; the flag arrives already converted.
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDisplayHomeAsUpEnabled (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDisplayHomeAsUpEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='setDisplayHomeAsUpEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDisplayHomeAsUpEnabled", "(Z)V", "GetSetDisplayHomeAsUpEnabled_ZHandler")]
		public virtual void SetDisplayHomeAsUpEnabled (bool p0)
		{
			// (Z)V means one boolean argument and a void return.
			if (id_setDisplayHomeAsUpEnabled_Z == IntPtr.Zero)
				id_setDisplayHomeAsUpEnabled_Z = JNIEnv.GetMethodID (class_ref, "setDisplayHomeAsUpEnabled", "(Z)V");
			try {
				// new JValue(p0) packs the bool into the JNI argument union that both call
				// variants take.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDisplayHomeAsUpEnabled_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDisplayHomeAsUpEnabled", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		static Delegate cb_setNavigationMode_I;
#pragma warning disable 0169
		static Delegate GetSetNavigationMode_IHandler ()
		{
			// The delegate shape is environment, this and an int, matching the (I)V method it
			// serves.
			if (cb_setNavigationMode_I == null)
				cb_setNavigationMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNavigationMode_I);
			return cb_setNavigationMode_I;
		}

		static void n_SetNavigationMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// The int arrives as a primitive, so only the Java this is wrapped before the virtual
			// call.
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetNavigationMode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setNavigationMode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='setNavigationMode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNavigationMode", "(I)V", "GetSetNavigationMode_IHandler")]
		public virtual void SetNavigationMode (int p0)
		{
			// (I)V means one int argument and a void return; the value is passed to Java
			// unchanged, with no range check here.
			if (id_setNavigationMode_I == IntPtr.Zero)
				id_setNavigationMode_I = JNIEnv.GetMethodID (class_ref, "setNavigationMode", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNavigationMode_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNavigationMode", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		static Delegate cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;
#pragma warning disable 0169
		static Delegate GetSetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_Handler ()
		{
			// Four IntPtr parameters: the environment, this, and the two reference arguments in
			// the order of the Java signature.
			if (cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ == null)
				cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_);
			return cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;
		}

		static void n_SetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The listener reference is wrapped as the nested SimpleMenuItemCompat interface,
			// which matches the $MenuItemActions type in the signature.
			global::Com.Telmeria.View.SimpleMenuItemCompat.IMenuItemActions p1 = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.SimpleMenuItemCompat.IMenuItemActions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetOnActionExpandListener (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='setOnActionExpandListener' and count(parameter)=2 and parameter[1][@type='android.view.MenuItem'] and parameter[2][@type='com.telmeria.view.SimpleMenuItemCompat.MenuItemActions']]"
		[Register ("setOnActionExpandListener", "(Landroid/view/MenuItem;Lcom/telmeria/view/SimpleMenuItemCompat$MenuItemActions;)V", "GetSetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_Handler")]
		public virtual void SetOnActionExpandListener (global::Android.Views.IMenuItem p0, global::Com.Telmeria.View.SimpleMenuItemCompat.IMenuItemActions p1)
		{
			// In a JNI signature a nested Java type is written with $, as
			// SimpleMenuItemCompat$MenuItemActions, while the .NET type nests IMenuItemActions
			// inside the class.
			if (id_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ == IntPtr.Zero)
				id_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ = JNIEnv.GetMethodID (class_ref, "setOnActionExpandListener", "(Landroid/view/MenuItem;Lcom/telmeria/view/SimpleMenuItemCompat$MenuItemActions;)V");
			try {
				// Arguments go in signature order, the MenuItem first and then the listener; both
				// call variants pass them the same way.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnActionExpandListener", "(Landroid/view/MenuItem;Lcom/telmeria/view/SimpleMenuItemCompat$MenuItemActions;)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		static Delegate cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;
#pragma warning disable 0169
		static Delegate GetSetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_Handler ()
		{
			if (cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ == null)
				cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_);
			return cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;
		}

		static void n_SetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wrapped as IQueryTextActions to match the $QueryTextActions parameter, then passed
			// on with the MenuItem.
			global::Com.Telmeria.View.SimpleMenuItemCompat.IQueryTextActions p1 = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.SimpleMenuItemCompat.IQueryTextActions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetOnQueryTextListener (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='setOnQueryTextListener' and count(parameter)=2 and parameter[1][@type='android.view.MenuItem'] and parameter[2][@type='com.telmeria.view.SimpleMenuItemCompat.QueryTextActions']]"
		[Register ("setOnQueryTextListener", "(Landroid/view/MenuItem;Lcom/telmeria/view/SimpleMenuItemCompat$QueryTextActions;)V", "GetSetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_Handler")]
		public virtual void SetOnQueryTextListener (global::Android.Views.IMenuItem p0, global::Com.Telmeria.View.SimpleMenuItemCompat.IQueryTextActions p1)
		{
			// Differs from setOnActionExpandListener only in the listener type in its signature,
			// so each has its own cached ID.
			if (id_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ == IntPtr.Zero)
				id_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ = JNIEnv.GetMethodID (class_ref, "setOnQueryTextListener", "(Landroid/view/MenuItem;Lcom/telmeria/view/SimpleMenuItemCompat$QueryTextActions;)V");
			try {
				// Same virtual or non-virtual choice as in the other bound methods, with the
				// MenuItem and listener passed as two JValues.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnQueryTextListener", "(Landroid/view/MenuItem;Lcom/telmeria/view/SimpleMenuItemCompat$QueryTextActions;)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		static Delegate cb_setSupportProgressBarIndeterminateVisibility_Z;
#pragma warning disable 0169
		static Delegate GetSetSupportProgressBarIndeterminateVisibility_ZHandler ()
		{
			// Uses the same Action shape as SetDisplayHomeAsUpEnabled, since both take one boolean
			// and return nothing.
			if (cb_setSupportProgressBarIndeterminateVisibility_Z == null)
				cb_setSupportProgressBarIndeterminateVisibility_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSupportProgressBarIndeterminateVisibility_Z);
			return cb_setSupportProgressBarIndeterminateVisibility_Z;
		}

		static void n_SetSupportProgressBarIndeterminateVisibility_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSupportProgressBarIndeterminateVisibility (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setSupportProgressBarIndeterminateVisibility_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='setSupportProgressBarIndeterminateVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setSupportProgressBarIndeterminateVisibility", "(Z)V", "GetSetSupportProgressBarIndeterminateVisibility_ZHandler")]
		public virtual void SetSupportProgressBarIndeterminateVisibility (bool p0)
		{
			// (Z)V means one boolean argument and a void return.
			if (id_setSupportProgressBarIndeterminateVisibility_Z == IntPtr.Zero)
				id_setSupportProgressBarIndeterminateVisibility_Z = JNIEnv.GetMethodID (class_ref, "setSupportProgressBarIndeterminateVisibility", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSupportProgressBarIndeterminateVisibility_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSupportProgressBarIndeterminateVisibility", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		static Delegate cb_setTitle_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTitle_Ljava_lang_String_Handler ()
		{
			if (cb_setTitle_Ljava_lang_String_ == null)
				cb_setTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitle_Ljava_lang_String_);
			return cb_setTitle_Ljava_lang_String_;
		}

		static void n_SetTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a .NET string; its reference stays owned by the Java
			// caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTitle (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setTitle_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='setTitle' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler")]
		public virtual void SetTitle (string p0)
		{
			// The parameter is java.lang.String, so the managed string has to be converted before
			// the call.
			if (id_setTitle_Ljava_lang_String_ == IntPtr.Zero)
				id_setTitle_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTitle", "(Ljava/lang/String;)V");
			// NewString creates a Java string and returns a local reference that this method owns
			// and must free.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTitle_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitle", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				// Runs whether or not the Java call throws, so the local reference made above is
				// freed on every path. A JNI frame can hold only a limited number of local
				// references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_supportRequestWindowFeature_I;
#pragma warning disable 0169
		static Delegate GetSupportRequestWindowFeature_IHandler ()
		{
			// The int arrives as a JNI primitive, so the delegate takes it directly, like
			// SetNavigationMode.
			if (cb_supportRequestWindowFeature_I == null)
				cb_supportRequestWindowFeature_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SupportRequestWindowFeature_I);
			return cb_supportRequestWindowFeature_I;
		}

		static void n_SupportRequestWindowFeature_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Telmeria.App.ActionBarHelper __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SupportRequestWindowFeature (p0);
		}
#pragma warning restore 0169

		static IntPtr id_supportRequestWindowFeature_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelper']/method[@name='supportRequestWindowFeature' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("supportRequestWindowFeature", "(I)V", "GetSupportRequestWindowFeature_IHandler")]
		public virtual void SupportRequestWindowFeature (int p0)
		{
			// (I)V means one int argument and a void return.
			if (id_supportRequestWindowFeature_I == IntPtr.Zero)
				id_supportRequestWindowFeature_I = JNIEnv.GetMethodID (class_ref, "supportRequestWindowFeature", "(I)V");
			try {
				// Same dispatch choice as the other bound methods, with the int packed into a
				// single JValue.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_supportRequestWindowFeature_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "supportRequestWindowFeature", "(I)V"), new JValue (p0));
			} finally {
			}
		}
	}
}
