/*
 * Wraps an existing Java object as a concrete .NET ActionBarHelper, so a Java instance of the
 * abstract class can be used from C# through its JNI handle.
 */
using System;

namespace Com.Telmeria.App {

	/// <summary>
	/// Binds this type to the Java class com/telmeria/app/ActionBarHelper; DoNotGenerateAcw stops
	/// an Android Callable Wrapper being generated for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/telmeria/app/ActionBarHelper", DoNotGenerateAcw=true)]
	internal class ActionBarHelperInvoker : ActionBarHelper {

		/// <summary>
		/// Static slots for JNI method IDs, shared by all instances; each name encodes a Java
		/// method name and its JNI parameter signature.
		/// </summary>
		static IntPtr id_clearFocus_Landroid_view_MenuItem_;
		static IntPtr id_collapseActionView_Landroid_view_MenuItem_;
		static IntPtr id_getQuery_Landroid_view_MenuItem_;
		static IntPtr id_setDisplayHomeAsUpEnabled_Z;
		static IntPtr id_setNavigationMode_I;
		static IntPtr id_setOnActionExpandListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_MenuItemActions_;
		static IntPtr id_setOnQueryTextListener_Landroid_view_MenuItem_Lcom_telmeria_view_SimpleMenuItemCompat_QueryTextActions_;
		static IntPtr id_setSupportProgressBarIndeterminateVisibility_Z;
		static IntPtr id_setTitle_Ljava_lang_String_;
		static IntPtr id_supportRequestWindowFeature_I;

		/// <summary>
		/// Takes an existing JNI reference; transfer tells the base class how to treat ownership of
		/// that handle.
		/// </summary>
		public ActionBarHelperInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Returning the invoker's own type lets the binding runtime treat calls on it as virtual
		/// calls into the Java object.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (ActionBarHelperInvoker); }
		}
	}
}
