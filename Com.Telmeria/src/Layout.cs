/*
 * Binds the Java class com/telmeria/D$layout as a managed peer type with a no-argument
 * constructor. It keeps static IntPtr slots for JNI field IDs, the class handle that class_ref
 * fills through FindClass, and a cached constructor method ID. The constructor creates the Java
 * object either for a managed subclass or directly through the cached <init> ID.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria {
	public sealed partial class D : Java.Lang.Object {
		[Register ("com/telmeria/D$layout", DoNotGenerateAcw=true)]
		public sealed partial class Layout : Java.Lang.Object {
			/// <summary>
			/// Cache slots for JNI field IDs, one per name; as static IntPtr fields they start at
			/// IntPtr.Zero.
			/// </summary>
			static IntPtr hs__actionbar_compat_jfieldId;
			static IntPtr hs__actionbar_compat_home_jfieldId;
			static IntPtr hs__conversation_jfieldId;
			static IntPtr hs__csat_dialog_jfieldId;
			static IntPtr hs__csat_view_jfieldId;
			static IntPtr hs__faqs_jfieldId;
			static IntPtr hs__local_msg_request_screenshot_jfieldId;
			static IntPtr hs__messages_fragment_jfieldId;
			static IntPtr hs__messages_list_footer_jfieldId;
			static IntPtr hs__msg_attachment_generic_jfieldId;
			static IntPtr hs__msg_attachment_image_jfieldId;
			static IntPtr hs__msg_confirmation_box_jfieldId;
			static IntPtr hs__msg_confirmation_status_jfieldId;
			static IntPtr hs__msg_request_screenshot_jfieldId;
			static IntPtr hs__msg_review_accepted_jfieldId;
			static IntPtr hs__msg_review_request_jfieldId;
			static IntPtr hs__msg_screenshot_status_jfieldId;
			static IntPtr hs__msg_txt_admin_jfieldId;
			static IntPtr hs__msg_txt_user_jfieldId;
			static IntPtr hs__new_conversation_fragment_jfieldId;
			static IntPtr hs__no_faqs_jfieldId;
			static IntPtr hs__question_jfieldId;
			static IntPtr hs__question_fragment_jfieldId;
			static IntPtr hs__questions_list_jfieldId;
			static IntPtr hs__screenshot_preview_jfieldId;
			static IntPtr hs__search_list_footer_jfieldId;
			static IntPtr hs__search_result_activity_jfieldId;
			static IntPtr hs__search_result_footer_jfieldId;
			static IntPtr hs__search_result_header_jfieldId;
			static IntPtr hs__section_jfieldId;
			static IntPtr hs__simple_list_item_1_jfieldId;
			static IntPtr hs__simple_list_item_3_jfieldId;
			static IntPtr hs__simple_search_view_jfieldId;
			static IntPtr hs__video_loading_progress_jfieldId;
			static IntPtr hs__webview_custom_content_jfieldId;
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Method ID of the no-argument &lt;init&gt;, looked up once by the constructor.
			/// </summary>
			static IntPtr id_ctor;

			internal Layout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			public Layout () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the base has already attached a Java handle, a Java object exists for this
				// instance and creating another would orphan it.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass, the Java instance is created from the subclass's own
					// type instead of D$layout.
					if (GetType () != typeof (Layout)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// TransferLocalRef hands the local reference to SetHandle, and
					// FinishCreateInstance runs the Java constructor only once the handle is set.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/telmeria/D$layout", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (Layout); }
			}
		}
	}
}
