/*
 * Exposes the Java field text of the nested Java class SearchAdapter$ViewHolder as a C# TextView
 * property, reading and writing it through JNI on the wrapped object's Handle. The field ID and
 * the class handle are looked up on first use and then kept in static fields.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria.Customadapters {
	public partial class SearchAdapter {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.telmeria.customadapters']/class[@name='SearchAdapter.ViewHolder']"
		[Register ("com/telmeria/customadapters/SearchAdapter$ViewHolder", DoNotGenerateAcw=true)]
		public partial class ViewHolder : Java.Lang.Object {
			// MCW type is missing these constructors!
			protected ViewHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			/// <summary>
			/// Stays zero until the first get or set of Text, which fills it with the field ID for
			/// the TextView-typed field.
			/// </summary>
			static IntPtr text_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.telmeria.customadapters']/class[@name='SearchAdapter.ViewHolder']/field[@name='text']"
			[Register ("text")]
			public  Android.Widget.TextView Text {
				get {
					if (text_jfieldId == IntPtr.Zero)
						text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Landroid/widget/TextView;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, text_jfieldId);
					// TransferLocalRef hands the local reference from GetObjectField over to the
					// returned wrapper.
					return Java.Lang.Object.GetObject<Android.Widget.TextView> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (text_jfieldId == IntPtr.Zero)
						text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Landroid/widget/TextView;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, text_jfieldId, native_value);
					} finally {
						// Runs even if SetField throws, so the temporary local reference is always
						// released.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/telmeria/customadapters/SearchAdapter$ViewHolder", ref java_class_handle);
				}
			}

			internal new static IntPtr java_class_handle;
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (ViewHolder); }
			}

		}
	}
}
