/*
 * Lets managed code work with a Java action-bar helper class, and its nested HomeView and
 * WrappedMenuInflater classes, through JNI, and lets Java call back into managed overrides. Each
 * bound Java method has three parts: a cached JNI method ID, a lazily created delegate returned by
 * the Get…Handler method named in its Register attribute, and a static n_ callback. The n_
 * callback turns raw JNI handles into managed objects and forwards the call to the managed member.
 * Outgoing calls first resolve the Java class through class_ref, then look up member IDs once and
 * keep them in static fields. ThresholdType decides whether a call goes virtually or straight to
 * this class's Java implementation.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Telmeria.App {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelperBase']"
	[global::Android.Runtime.Register ("com/telmeria/app/ActionBarHelperBase", DoNotGenerateAcw=true)]
	public partial class ActionBarHelperBase : global::Com.Telmeria.App.ActionBarHelper {
		/// <summary>
		/// Cached JNI field ID for the Java boolean field viewExpanded ("Z" is the JNI signature
		/// for boolean). Zero means it has not been looked up yet, and both accessors below fill it
		/// on first use.
		/// </summary>
		static IntPtr viewExpanded_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelperBase']/field[@name='viewExpanded']"
		[global::Android.Runtime.Register ("viewExpanded")]
		protected bool ViewExpanded {
			// Reads the Java field directly on the peer object referenced by Handle. No Java
			// method runs, so an override of isViewExpanded does not affect the value returned
			// here.
			get {
				if (viewExpanded_jfieldId == IntPtr.Zero)
					viewExpanded_jfieldId = JNIEnv.GetFieldID (class_ref, "viewExpanded", "Z");

				return JNIEnv.GetBooleanField (Handle, viewExpanded_jfieldId);
			} 

			// Writes the Java field directly on the peer, using the same cached field ID as the
			// getter, so either accessor may run first.
			set {
				if (viewExpanded_jfieldId == IntPtr.Zero)
					viewExpanded_jfieldId = JNIEnv.GetFieldID (class_ref, "viewExpanded", "Z");

				try {

					JNIEnv.SetField (Handle, viewExpanded_jfieldId, value);
				} finally {
				}
			} 
		}

		/// <summary>
		/// Holds the JNI class reference that FindClass stores through the ref argument in
		/// class_ref. It stays zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every ID lookup and every nonvirtual call in this class goes through this property, so
		/// the Java class is located once and reused after that.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/app/ActionBarHelperBase", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this lets each bound member tell an exact instance of this
		/// wrapper from a managed subclass of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ActionBarHelperBase); }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one. The transfer argument says
		/// whether the wrapper takes over the given JNI reference or leaves it with the caller.
		/// </summary>
		protected ActionBarHelperBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cache slot for the ID of the Java constructor that takes an Activity, keyed by its JNI
		/// descriptor.
		/// </summary>
		static IntPtr id_ctor_Landroid_app_Activity_;

		/// <summary>
		/// Keeps the callback delegate in a static field, so it is created once and stays
		/// referenced while Java can still call it.
		/// </summary>
		static Delegate cb_getActionBarCompat;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on ActionBarCompat. The runtime calls it to get the
		/// delegate it binds to the Java method when a managed subclass overrides the property.
		/// </summary>
		static Delegate GetGetActionBarCompatHandler ()
		{
			if (cb_getActionBarCompat == null)
				cb_getActionBarCompat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActionBarCompat);
			return cb_getActionBarCompat;
		}

		/// <summary>
		/// Entry point when Java calls getActionBarCompat on an object backed by a managed
		/// subclass. It fetches the managed wrapper with DoNotTransfer because the incoming
		/// reference belongs to the JNI caller, then hands the view back to Java as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetActionBarCompat (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ActionBarCompat);
		}
#pragma warning restore 0169

		static IntPtr id_getActionBarCompat;
		/// <summary>
		/// Calls the Java getter and wraps the returned view. TransferLocalRef hands the local
		/// reference from the call to the wrapper, so it is not leaked.
		/// </summary>
		public virtual unsafe global::Android.Views.ViewGroup ActionBarCompat {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelperBase']/method[@name='getActionBarCompat' and count(parameter)=0]"
			[Register ("getActionBarCompat", "()Landroid/view/ViewGroup;", "GetGetActionBarCompatHandler")]
			get {
				if (id_getActionBarCompat == IntPtr.Zero)
					id_getActionBarCompat = JNIEnv.GetMethodID (class_ref, "getActionBarCompat", "()Landroid/view/ViewGroup;");
				try {
					// Example: on a plain ActionBarHelperBase wrapper, GetType() equals
					// ThresholdType and the call is virtual. On a managed subclass, the call goes
					// nonvirtually to this class's Java code, so a managed override that calls
					// base does not loop back into itself through Java.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (JNIEnv.CallObjectMethod  (Handle, id_getActionBarCompat), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getActionBarCompat", "()Landroid/view/ViewGroup;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed isViewExpanded callback, created at most once by
		/// the handler below.
		/// </summary>
		static Delegate cb_isViewExpanded;
#pragma warning disable 0169
		static Delegate GetIsViewExpandedHandler ()
		{
			if (cb_isViewExpanded == null)
				cb_isViewExpanded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsViewExpanded);
			return cb_isViewExpanded;
		}

		/// <summary>
		/// Called by Java and answers with the managed IsViewExpanded. The bool goes back to Java
		/// unchanged, so no handle conversion is needed.
		/// </summary>
		static bool n_IsViewExpanded (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsViewExpanded;
		}
#pragma warning restore 0169

		static IntPtr id_isViewExpanded;
		/// <summary>
		/// Unlike the ViewExpanded property, which reads the field, this calls the Java method
		/// isViewExpanded. A Java or managed override can therefore change what it returns.
		/// </summary>
		protected virtual unsafe bool IsViewExpanded {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelperBase']/method[@name='isViewExpanded' and count(parameter)=0]"
			[Register ("isViewExpanded", "()Z", "GetIsViewExpandedHandler")]
			get {
				// The method ID is resolved once against this class and reused by every later
				// virtual call.
				if (id_isViewExpanded == IntPtr.Zero)
					id_isViewExpanded = JNIEnv.GetMethodID (class_ref, "isViewExpanded", "()Z");
				try {
					// The nonvirtual branch looks up the ID from ThresholdClass on each call
					// instead of using the cached one.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isViewExpanded);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isViewExpanded", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the clearFocus(MenuItem) callback.
		/// </summary>
		static Delegate cb_clearFocus_Landroid_view_MenuItem_;
#pragma warning disable 0169
		static Delegate GetClearFocus_Landroid_view_MenuItem_Handler ()
		{
			if (cb_clearFocus_Landroid_view_MenuItem_ == null)
				cb_clearFocus_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ClearFocus_Landroid_view_MenuItem_);
			return cb_clearFocus_Landroid_view_MenuItem_;
		}

		/// <summary>
		/// Wraps the Java MenuItem without taking ownership, because the reference belongs to the
		/// JNI caller, then forwards it to the managed ClearFocus.
		/// </summary>
		static void n_ClearFocus_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ClearFocus (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache slot for the clearFocus method ID, keyed by its JNI descriptor.
		/// </summary>
		static IntPtr id_clearFocus_Landroid_view_MenuItem_;

		/// <summary>
		/// Delegate cache for the collapseActionView(MenuItem) callback.
		/// </summary>
		static Delegate cb_collapseActionView_Landroid_view_MenuItem_;
#pragma warning disable 0169
		static Delegate GetCollapseActionView_Landroid_view_MenuItem_Handler ()
		{
			if (cb_collapseActionView_Landroid_view_MenuItem_ == null)
				cb_collapseActionView_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CollapseActionView_Landroid_view_MenuItem_);
			return cb_collapseActionView_Landroid_view_MenuItem_;
		}

		/// <summary>
		/// Same path as the clearFocus callback: wrap this object and the menu item with
		/// DoNotTransfer, then call CollapseActionView.
		/// </summary>
		static void n_CollapseActionView_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CollapseActionView (p0);
		}
#pragma warning restore 0169

		static IntPtr id_collapseActionView_Landroid_view_MenuItem_;

		/// <summary>
		/// Delegate cache for the getQuery(MenuItem) callback, which returns a Java string.
		/// </summary>
		static Delegate cb_getQuery_Landroid_view_MenuItem_;
#pragma warning disable 0169
		static Delegate GetGetQuery_Landroid_view_MenuItem_Handler ()
		{
			if (cb_getQuery_Landroid_view_MenuItem_ == null)
				cb_getQuery_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetQuery_Landroid_view_MenuItem_);
			return cb_getQuery_Landroid_view_MenuItem_;
		}

		/// <summary>
		/// Converts the managed string returned by GetQuery into a new Java string. Its local
		/// reference is the return value Java receives.
		/// </summary>
		static IntPtr n_GetQuery_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetQuery (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getQuery_Landroid_view_MenuItem_;

		/// <summary>
		/// Delegate cache for setDisplayHomeAsUpEnabled(boolean).
		/// </summary>
		static Delegate cb_setDisplayHomeAsUpEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetDisplayHomeAsUpEnabled_ZHandler ()
		{
			if (cb_setDisplayHomeAsUpEnabled_Z == null)
				cb_setDisplayHomeAsUpEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDisplayHomeAsUpEnabled_Z);
			return cb_setDisplayHomeAsUpEnabled_Z;
		}

		/// <summary>
		/// The JNI boolean arrives as a managed bool, so only the this-object needs converting
		/// before SetDisplayHomeAsUpEnabled runs.
		/// </summary>
		static void n_SetDisplayHomeAsUpEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDisplayHomeAsUpEnabled (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDisplayHomeAsUpEnabled_Z;

		/// <summary>
		/// Delegate cache for setNavigationMode(int).
		/// </summary>
		static Delegate cb_setNavigationMode_I;
#pragma warning disable 0169
		static Delegate GetSetNavigationMode_IHandler ()
		{
			if (cb_setNavigationMode_I == null)
				cb_setNavigationMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNavigationMode_I);
			return cb_setNavigationMode_I;
		}

		/// <summary>
		/// The int is forwarded unchanged to SetNavigationMode; this code neither checks nor maps
		/// its value.
		/// </summary>
		static void n_SetNavigationMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetNavigationMode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setNavigationMode_I;

		/// <summary>
		/// Delegate cache for the callback that takes a menu item and a MenuItemActions listener.
		/// </summary>
		static Delegate cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;
#pragma warning disable 0169
		static Delegate GetSetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_Handler ()
		{
			if (cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ == null)
				cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_);
			return cb_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;
		}

		/// <summary>
		/// Wraps both the menu item and the listener without ownership, then passes the two to
		/// SetOnActionExpandListener in the same order Java gave them.
		/// </summary>
		static void n_SetOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telmeria.View.SimpleMenuItemCompat.IMenuItemActions p1 = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.SimpleMenuItemCompat.IMenuItemActions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetOnActionExpandListener (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;

		/// <summary>
		/// Delegate cache for the callback that takes a menu item and a QueryTextActions listener.
		/// </summary>
		static Delegate cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;
#pragma warning disable 0169
		static Delegate GetSetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_Handler ()
		{
			if (cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ == null)
				cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_);
			return cb_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;
		}

		/// <summary>
		/// Same path as the action-expand callback, but the second argument is wrapped as
		/// IQueryTextActions and passed to SetOnQueryTextListener.
		/// </summary>
		static void n_SetOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telmeria.View.SimpleMenuItemCompat.IQueryTextActions p1 = global::Java.Lang.Object.GetObject<global::Com.Telmeria.View.SimpleMenuItemCompat.IQueryTextActions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetOnQueryTextListener (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;

		/// <summary>
		/// Delegate cache for setSupportProgressBarIndeterminateVisibility(boolean).
		/// </summary>
		static Delegate cb_setSupportProgressBarIndeterminateVisibility_Z;
#pragma warning disable 0169
		static Delegate GetSetSupportProgressBarIndeterminateVisibility_ZHandler ()
		{
			if (cb_setSupportProgressBarIndeterminateVisibility_Z == null)
				cb_setSupportProgressBarIndeterminateVisibility_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSupportProgressBarIndeterminateVisibility_Z);
			return cb_setSupportProgressBarIndeterminateVisibility_Z;
		}

		/// <summary>
		/// Forwards the bool straight to SetSupportProgressBarIndeterminateVisibility after
		/// wrapping this object.
		/// </summary>
		static void n_SetSupportProgressBarIndeterminateVisibility_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSupportProgressBarIndeterminateVisibility (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setSupportProgressBarIndeterminateVisibility_Z;

		/// <summary>
		/// Delegate cache for the setTitle(String) callback.
		/// </summary>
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
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string. DoNotTransfer leaves the caller's
			// reference alone.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTitle (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setTitle_Ljava_lang_String_;

		/// <summary>
		/// Delegate cache for supportRequestWindowFeature(int).
		/// </summary>
		static Delegate cb_supportRequestWindowFeature_I;
#pragma warning disable 0169
		static Delegate GetSupportRequestWindowFeature_IHandler ()
		{
			if (cb_supportRequestWindowFeature_I == null)
				cb_supportRequestWindowFeature_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SupportRequestWindowFeature_I);
			return cb_supportRequestWindowFeature_I;
		}

		/// <summary>
		/// Forwards the int feature value unchanged to SupportRequestWindowFeature.
		/// </summary>
		static void n_SupportRequestWindowFeature_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Telmeria.App.ActionBarHelperBase __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SupportRequestWindowFeature (p0);
		}
#pragma warning restore 0169

		static IntPtr id_supportRequestWindowFeature_I;

		// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelperBase$HomeView']"
		[global::Android.Runtime.Register ("com/telmeria/app/ActionBarHelperBase$HomeView", DoNotGenerateAcw=true)]
		public partial class HomeView : global::Android.Widget.LinearLayout {

			/// <summary>
			/// Declared new because the nested Java class needs its own class handle. Reusing the
			/// outer class's handle would resolve IDs against the wrong class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// The $ form is the JNI binary name of the nested Java class, which FindClass
					// requires.
					return JNIEnv.FindClass ("com/telmeria/app/ActionBarHelperBase$HomeView", ref java_class_handle);
				}
			}

			/// <summary>
			/// Returns the HomeView class, so the nonvirtual calls in SetIcon target HomeView's own
			/// Java implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (HomeView); }
			}

			/// <summary>
			/// Wraps an existing Java HomeView, with ownership of the reference as given by
			/// transfer.
			/// </summary>
			protected HomeView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cache slot for the ID of the HomeView(Context) constructor.
			/// </summary>
			static IntPtr id_ctor_Landroid_content_Context_;

			/// <summary>
			/// Cache slot for the ID of the HomeView(Context, AttributeSet) constructor.
			/// </summary>
			static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;

			static Delegate cb_setIcon_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
			static Delegate GetSetIcon_Landroid_graphics_drawable_Drawable_Handler ()
			{
				if (cb_setIcon_Landroid_graphics_drawable_Drawable_ == null)
					cb_setIcon_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIcon_Landroid_graphics_drawable_Drawable_);
				return cb_setIcon_Landroid_graphics_drawable_Drawable_;
			}

			/// <summary>
			/// Called from Java; wraps the view and the Drawable without taking ownership, then
			/// calls the managed SetIcon.
			/// </summary>
			static void n_SetIcon_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Telmeria.App.ActionBarHelperBase.HomeView __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.App.ActionBarHelperBase.HomeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetIcon (p0);
			}
#pragma warning restore 0169

			static IntPtr id_setIcon_Landroid_graphics_drawable_Drawable_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelperBase.HomeView']/method[@name='setIcon' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
			[Register ("setIcon", "(Landroid/graphics/drawable/Drawable;)V", "GetSetIcon_Landroid_graphics_drawable_Drawable_Handler")]
			public virtual unsafe void SetIcon (global::Android.Graphics.Drawables.Drawable p0)
			{
				// new JValue(p0) passes the Drawable's JNI handle as the single object argument
				// matching the descriptor.
				if (id_setIcon_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
					id_setIcon_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setIcon", "(Landroid/graphics/drawable/Drawable;)V");
				try {
					// Same dispatch rule as the outer class: a virtual call for an exact HomeView
					// wrapper, and a direct call to HomeView's Java setIcon for a managed
					// subclass.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setIcon_Landroid_graphics_drawable_Drawable_, new JValue (p0));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIcon", "(Landroid/graphics/drawable/Drawable;)V"), new JValue (p0));
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.app']/class[@name='ActionBarHelperBase$WrappedMenuInflater']"
		[global::Android.Runtime.Register ("com/telmeria/app/ActionBarHelperBase$WrappedMenuInflater", DoNotGenerateAcw=true)]
		public class WrappedMenuInflater : global::Android.Views.MenuInflater {

			/// <summary>
			/// Has its own class handle for the same reason as HomeView, since this nested Java
			/// class is distinct from the outer one.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/telmeria/app/ActionBarHelperBase$WrappedMenuInflater", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Used to tell exact WrappedMenuInflater wrappers apart from managed subclasses.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (WrappedMenuInflater); }
			}

			protected WrappedMenuInflater (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cache slot for the ID of the constructor that takes the outer helper, a Context and
			/// a MenuInflater, in that order.
			/// </summary>
			static IntPtr id_ctor_Lcom_telmeria_app_ActionBarHelperBase_Landroid_content_Context_Landroid_view_MenuInflater_;

		}

	}
}
