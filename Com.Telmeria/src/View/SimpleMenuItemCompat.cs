/*
 * Wraps Java com/telmeria/view/SimpleMenuItemCompat and declares its two nested Java interfaces as
 * empty .NET interfaces. This lets objects of those Java types be passed as typed arguments, as
 * the ActionBarHelper listener setters do.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria.View
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.view']/class[@name='SimpleMenuItemCompat']"
	[global::Android.Runtime.Register ("com/telmeria/view/SimpleMenuItemCompat", DoNotGenerateAcw=true)]
	public partial class SimpleMenuItemCompat : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.telmeria.view']/interface[@name='SimpleMenuItemCompat.MenuItemActions']"
		[Register ("com/telmeria/view/SimpleMenuItemCompat$MenuItemActions", "", "")]
		public interface IMenuItemActions : IJavaObject {
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.telmeria.view']/interface[@name='SimpleMenuItemCompat.QueryTextActions']"
		[Register ("com/telmeria/view/SimpleMenuItemCompat$QueryTextActions", "", "")]
		public interface IQueryTextActions : IJavaObject {
		}

		/// <summary>
		/// Cached handle of the outer Java class; the nested interfaces are registered under their
		/// own $ names.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telmeria/view/SimpleMenuItemCompat", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleMenuItemCompat); }
		}

		/// <summary>
		/// Wraps an existing Java object, with transfer telling the base whether it now owns the
		/// reference.
		/// </summary>
		protected SimpleMenuItemCompat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
