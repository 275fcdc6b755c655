/*
 * Lets C# code create instances of the Java nested class com/telmeria/D$string and read or write
 * its static int fields through JNI. Each property resolves its Java field ID on first use, keeps
 * it in a matching static IntPtr, and then reads or writes the value through class_ref. class_ref
 * resolves the Java class the same way and caches it in java_class_handle, so every field lookup
 * triggers the class lookup first if it has not run yet. The public constructor creates a new Java
 * instance, and the internal one wraps a reference that already exists.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria
{
	public sealed partial class D : global::Java.Lang.Object
	{
		public sealed partial class String : global::Java.Lang.Object
		{
			/// <summary>
			/// Each of these fields holds the JNI field ID for the static field named in it, and
			/// stays zero until something looks that field up.
			/// </summary>
			static IntPtr hs__data_not_found_msg_jfieldId;
			static IntPtr hs__default_notification_content_title_jfieldId;
			static IntPtr hs__email_required_hint_jfieldId;
			static IntPtr hs__faq_header_jfieldId;
			static IntPtr hs__faqs_search_footer_jfieldId;
			static IntPtr hs__feedback_button_jfieldId;
			static IntPtr hs__file_not_found_msg_jfieldId;
			static IntPtr hs__file_type_audio_jfieldId;
			static IntPtr hs__file_type_csv_jfieldId;
			static IntPtr hs__file_type_ms_office_jfieldId;
			static IntPtr hs__file_type_pdf_jfieldId;
			static IntPtr hs__file_type_rtf_jfieldId;
			static IntPtr hs__file_type_text_jfieldId;
			static IntPtr hs__file_type_unknown_jfieldId;
			static IntPtr hs__file_type_video_jfieldId;
			static IntPtr hs__help_header_jfieldId;
			static IntPtr hs__invalid_description_error_jfieldId;
			static IntPtr hs__invalid_email_error_jfieldId;
			static IntPtr hs__mark_helpful_toast_jfieldId;
			static IntPtr hs__mark_unhelpful_toast_jfieldId;
			static IntPtr hs__network_error_msg_jfieldId;
			static IntPtr hs__network_unavailable_msg_jfieldId;
			static IntPtr hs__new_conversation_header_jfieldId;
			static IntPtr hs__question_header_jfieldId;
			static IntPtr hs__rate_button_jfieldId;
			static IntPtr hs__review_accepted_message_jfieldId;
			static IntPtr hs__review_close_button_jfieldId;
			static IntPtr hs__review_message_jfieldId;
			static IntPtr hs__review_request_message_jfieldId;
			static IntPtr hs__review_title_jfieldId;
			static IntPtr hs__screen_type_jfieldId;
			static IntPtr hs__screenshot_add_jfieldId;
			static IntPtr hs__screenshot_cloud_attach_error_jfieldId;
			static IntPtr hs__screenshot_limit_error_jfieldId;
			static IntPtr hs__screenshot_remove_jfieldId;
			static IntPtr hs__screenshot_sent_msg_jfieldId;
			static IntPtr hs__screenshot_upload_error_msg_jfieldId;
			static IntPtr hs__search_hint_jfieldId;
			static IntPtr hs__search_result_title_jfieldId;
			static IntPtr hs__send_anyway_jfieldId;
			static IntPtr hs__send_msg_btn_jfieldId;
			static IntPtr hs__sending_fail_msg_jfieldId;
			static IntPtr hs__sending_msg_jfieldId;
			static IntPtr hs__username_blank_error_jfieldId;
			/// <summary>
			/// FindClass fills this through class_ref and reuses it afterwards, so the class is
			/// looked up once for all fields and the constructor together.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// This is the cached method ID of the Java no-argument constructor. Only the branch
			/// for the exact type String uses it.
			/// </summary>
			static IntPtr id_ctor;

			/// <summary>
			/// The runtime uses this constructor to wrap a Java object that already exists, so no
			/// new Java instance is created here.
			/// </summary>
			internal String (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Register attribute binds this constructor to the Java signature "()V", a
			/// constructor that takes no arguments.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public String ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero Handle means a Java instance already backs this object, for example
				// when Java created it first. Returning here avoids allocating a second Java
				// object for the same wrapper.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A C# subclass needs a Java instance of its own registered Java type rather
					// than D$string. For that reason the creation goes through GetType() and not
					// class_ref.
					if (GetType () != typeof (String)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// StartCreateInstance allocates the Java object and FinishCreateInstance
						// runs its constructor. Calling SetHandle between the two binds the
						// managed wrapper before any Java constructor code runs.
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// This is the exact-type path. It reuses the cached constructor ID, so only
					// the first instance pays for GetMethodID.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// It uses the same allocate, bind, construct order as the subclass branch, but
					// with the explicit class and constructor ID.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Each property reads or writes the int static field of the same name on the Java
			/// class com/telmeria/D$string, whose value is a resource ID, not the text itself. The
			/// "I" signature means a Java int; a field with another type would fail at lookup.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute("hs__screenshot_remove")]
			public static int HsScreenshotRemove {
				get {
					// The field ID is looked up once and cached. A zero handle means the lookup
					// has not run yet, so the first access pays for the JNI lookup and later ones
					// reuse it.
					if (hs__screenshot_remove_jfieldId == IntPtr.Zero)
						hs__screenshot_remove_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_remove", "I");
					// The value is fetched from Java on every read and nothing is cached on the C#
					// side. A write from Java or from the setter is therefore visible on the next
					// get.
					return JNIEnv.GetStaticIntField (class_ref, hs__screenshot_remove_jfieldId);
				}
				set {
					// Setter and getter share one cached field ID, so whichever runs first does
					// the lookup.
					if (hs__screenshot_remove_jfieldId == IntPtr.Zero)
						hs__screenshot_remove_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_remove", "I");
					try {
						// This writes the static field inside the Java process. Any Java code that
						// reads this field afterwards sees the new ID, not the one compiled into
						// the library.
						JNIEnv.SetStaticField (class_ref, hs__screenshot_remove_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// This property follows the same pattern as above. The name passed to GetStaticFieldID
			/// must match the Java field exactly, or the lookup fails on first access instead of
			/// when the class loads.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute("hs__screenshot_sent_msg")]
			public static int HsScreenshotSentMsg {
				get {
					if (hs__screenshot_sent_msg_jfieldId == IntPtr.Zero)
						hs__screenshot_sent_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_sent_msg", "I");
					// Only the field ID is cached. For example, two reads with a setter call in
					// between return the old value and then the new one.
					return JNIEnv.GetStaticIntField (class_ref, hs__screenshot_sent_msg_jfieldId);
				}
				set {
					if (hs__screenshot_sent_msg_jfieldId == IntPtr.Zero)
						hs__screenshot_sent_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_sent_msg", "I");
					try {
						// The setter writes a raw int with no check on the value, so any int,
						// including 0 or a negative number, is stored as given.
						JNIEnv.SetStaticField (class_ref, hs__screenshot_sent_msg_jfieldId, value);
					} finally {
					}
				}
			}

			[global::Android.Runtime.RegisterAttribute("hs__screenshot_upload_error_msg")]
			public static int HsScreenshotUploadErrorMsg {
				get {
					if (hs__screenshot_upload_error_msg_jfieldId == IntPtr.Zero)
						hs__screenshot_upload_error_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_upload_error_msg", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__screenshot_upload_error_msg_jfieldId);
				}
				set {
					if (hs__screenshot_upload_error_msg_jfieldId == IntPtr.Zero)
						hs__screenshot_upload_error_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_upload_error_msg", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__screenshot_upload_error_msg_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Each property owns a separate field ID variable, so resolving one field never
			/// resolves or invalidates another.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute("hs__search_hint")]
			public static int HsSearchHint {
				get {
					if (hs__search_hint_jfieldId == IntPtr.Zero)
						hs__search_hint_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_hint", "I");
					// If the Java class or field cannot be resolved, the failure surfaces at the
					// first get or set of this property, not when the wrapper is constructed.
					return JNIEnv.GetStaticIntField (class_ref, hs__search_hint_jfieldId);
				}
				set {
					if (hs__search_hint_jfieldId == IntPtr.Zero)
						hs__search_hint_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_hint", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_hint_jfieldId, value);
					} finally {
					}
				}
			}

			[global::Android.Runtime.RegisterAttribute("hs__search_result_title")]
			public static int HsSearchResultTitle {
				get {
					if (hs__search_result_title_jfieldId == IntPtr.Zero)
						hs__search_result_title_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_result_title", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__search_result_title_jfieldId);
				}
				set {
					if (hs__search_result_title_jfieldId == IntPtr.Zero)
						hs__search_result_title_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_result_title", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_result_title_jfieldId, value);
					} finally {
					}
				}
			}

			[global::Android.Runtime.RegisterAttribute("hs__send_anyway")]
			public static int HsSendAnyway {
				get {
					if (hs__send_anyway_jfieldId == IntPtr.Zero)
						hs__send_anyway_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__send_anyway", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__send_anyway_jfieldId);
				}
				set {
					if (hs__send_anyway_jfieldId == IntPtr.Zero)
						hs__send_anyway_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__send_anyway", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__send_anyway_jfieldId, value);
					} finally {
					}
				}
			}

			[global::Android.Runtime.RegisterAttribute("hs__send_msg_btn")]
			public static int HsSendMsgBtn {
				get {
					if (hs__send_msg_btn_jfieldId == IntPtr.Zero)
						hs__send_msg_btn_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__send_msg_btn", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__send_msg_btn_jfieldId);
				}
				set {
					if (hs__send_msg_btn_jfieldId == IntPtr.Zero)
						hs__send_msg_btn_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__send_msg_btn", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__send_msg_btn_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The getter and setter of this property both resolve "hs__sending_fail_msg" with
			/// signature "I". Renaming the Java field or changing its type would break both
			/// accessors at once.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute("hs__sending_fail_msg")]
			public static int HsSendingFailMsg {
				get {
					if (hs__sending_fail_msg_jfieldId == IntPtr.Zero)
						hs__sending_fail_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sending_fail_msg", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__sending_fail_msg_jfieldId);
				}
				set {
					if (hs__sending_fail_msg_jfieldId == IntPtr.Zero)
						hs__sending_fail_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sending_fail_msg", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__sending_fail_msg_jfieldId, value);
					} finally {
					}
				}
			}

			[global::Android.Runtime.RegisterAttribute("hs__sending_msg")]
			public static int HsSendingMsg {
				get {
					if (hs__sending_msg_jfieldId == IntPtr.Zero)
						hs__sending_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sending_msg", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__sending_msg_jfieldId);
				}
				set {
					if (hs__sending_msg_jfieldId == IntPtr.Zero)
						hs__sending_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sending_msg", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__sending_msg_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// This property uses the same lazy lookup and direct read or write as the others.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute("hs__username_blank_error")]
			public static int HsUsernameBlankError {
				get {
					if (hs__username_blank_error_jfieldId == IntPtr.Zero)
						hs__username_blank_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__username_blank_error", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__username_blank_error_jfieldId);
				}
				set {
					if (hs__username_blank_error_jfieldId == IntPtr.Zero)
						hs__username_blank_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__username_blank_error", "I");
					try {
						// SetStaticField is called with an int value, which writes the Java field
						// as an int. The value is not converted to any other type.
						JNIEnv.SetStaticField (class_ref, hs__username_blank_error_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// FindClass fills java_class_handle on first use and returns the cached handle
			/// afterwards. Every property here depends on it, so the class path must match the
			/// nested Java class, with '$' between outer and inner names.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					// JNI expects the class path with slashes instead of dots and with '$' before
					// the nested class name, so "com.telmeria.D$string" with dots would not be
					// found.
					return JNIEnv.FindClass ("com/telmeria/D$string", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
			/// managed type this wrapper maps to.
			/// </summary>
			protected override IntPtr ThresholdClass {
				// The base class gets the Java class from here, so it always resolves to the same
				// cached handle that the static properties use.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				// typeof(D.String) names the bound type itself. A C# subclass reports a different
				// GetType(), which lets the two cases be told apart, as the constructor's own type
				// check does.
				get { return typeof (D.String); }
			}
		}
	}
}
