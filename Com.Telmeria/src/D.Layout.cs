/*
 * Exposes a set of static int fields of a Java class to managed code as static C# properties, each
 * one reading or writing the live Java value through JNI. Every property follows the same pattern:
 * it looks up the JNI field ID by name and the "I" (Java int) signature the first time it is
 * needed. It caches that ID in its own static field and then uses the cached ID for every later
 * read or write. The getter and setter of a property share that one cached ID, so whichever runs
 * first pays for the lookup. The class reference passed to every call, class_ref, must resolve to
 * the Java class that declares these fields before any property is touched.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria {
	public sealed partial class D : global::Java.Lang.Object {
		public sealed partial class Layout : global::Java.Lang.Object {
			/// <summary>
			/// The Register attribute ties this managed property to the Java field of the same name
			/// for the Android binding runtime. The string here, the string passed to
			/// GetStaticFieldID below and the cache field name must all refer to the same Java
			/// field; renaming the C# property alone changes nothing on the Java side.
			/// </summary>
			[Register ("hs__actionbar_compat")]
			public static int HsActionbarCompat {
				// Reads are lazy in two steps: the field ID is resolved at most once per
				// successful lookup, but the int itself is fetched from Java on every call and is
				// never cached in managed code.
				get {
					// IntPtr.Zero is the "not yet looked up" marker, since a successful lookup
					// never yields a zero ID. If the lookup fails, the cache keeps its zero value,
					// so the next access simply tries again rather than using a bad ID.
					if (hs__actionbar_compat_jfieldId == IntPtr.Zero)
						hs__actionbar_compat_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat", "I");
					// Because the value is read fresh from the Java static field, a change made by
					// Java code or by this property's setter is seen by the next get without any
					// refresh step.
					return JNIEnv.GetStaticIntField (class_ref, hs__actionbar_compat_jfieldId);
				} set {
					// The setter repeats the lookup guard because a set may be the very first
					// access to this field, before any get has filled the cache.
					if (hs__actionbar_compat_jfieldId == IntPtr.Zero)
						hs__actionbar_compat_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat", "I");
					// The finally block is empty, so any exception raised by SetStaticField
					// reaches the caller unchanged and the cached field ID stays as it was.
					try {
						// Since value is a C# int, overload resolution picks the int form of
						// SetStaticField, matching the "I" signature used in the lookup. Changing
						// the property type would require changing both the signature string and
						// this overload together.
						JNIEnv.SetStaticField (class_ref, hs__actionbar_compat_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Each property owns a separate cache field. Looking up one field never fills in the
			/// ID for another, even though all of them are read from the same class_ref.
			/// </summary>
			[Register ("hs__actionbar_compat_home")]
			public static int HsActionbarCompatHome {
				get {
					// If two threads reach this check at once, both may perform the lookup. For
					// the same class, name and signature they get the same ID, so the duplicate
					// store writes the same value and does no harm.
					if (hs__actionbar_compat_home_jfieldId == IntPtr.Zero)
						hs__actionbar_compat_home_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_home", "I");
					// Trace for a first call: the cache is zero, the lookup runs and stores the
					// ID, and then the int is read. On a second call the check fails, so only
					// GetStaticIntField runs.
					return JNIEnv.GetStaticIntField (class_ref, hs__actionbar_compat_home_jfieldId);
				} set {
					if (hs__actionbar_compat_home_jfieldId == IntPtr.Zero)
						hs__actionbar_compat_home_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_home", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__actionbar_compat_home_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The double underscore in the Java name is carried as written in each string literal;
			/// only the C# property name is converted to PascalCase.
			/// </summary>
			[Register ("hs__conversation")]
			public static int HsConversation {
				get {
					if (hs__conversation_jfieldId == IntPtr.Zero)
						hs__conversation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__conversation", "I");
					// A getter performs no range check, so any int stored in the Java field,
					// including zero or a negative value, is returned exactly as stored.
					return JNIEnv.GetStaticIntField (class_ref, hs__conversation_jfieldId);
				} set {
					if (hs__conversation_jfieldId == IntPtr.Zero)
						hs__conversation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__conversation", "I");
					try {
						// A write changes the Java static field for the whole process, not just
						// for this caller. Any other managed or Java code that reads this field
						// afterwards sees the new value.
						JNIEnv.SetStaticField (class_ref, hs__conversation_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The properties are static, so no instance of this class is needed to use them;
			/// access goes straight through class_ref.
			/// </summary>
			[Register ("hs__csat_dialog")]
			public static int HsCsatDialog {
				get {
					if (hs__csat_dialog_jfieldId == IntPtr.Zero)
						hs__csat_dialog_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__csat_dialog", "I");
					// After a successful set on this property, an immediate get returns the same
					// number, unless some other code writes the field in between.
					return JNIEnv.GetStaticIntField (class_ref, hs__csat_dialog_jfieldId);
				} set {
					if (hs__csat_dialog_jfieldId == IntPtr.Zero)
						hs__csat_dialog_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__csat_dialog", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__csat_dialog_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// To add another field to this class, copy a whole block and give it its own new cache
			/// field. Use the same Java name in the Register attribute and in both GetStaticFieldID
			/// calls.
			/// </summary>
			[Register ("hs__csat_view")]
			public static int HsCsatView {
				get {
					if (hs__csat_view_jfieldId == IntPtr.Zero)
						hs__csat_view_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__csat_view", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__csat_view_jfieldId);
				} set {
					if (hs__csat_view_jfieldId == IntPtr.Zero)
						hs__csat_view_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__csat_view", "I");
					try {
						// The setter does not compare the new value with the old one, so writing
						// the current value again still costs a JNI call.
						JNIEnv.SetStaticField (class_ref, hs__csat_view_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The signature "I" requires the Java field to be declared as a static int. A field of
			/// any other type, or an instance field, fails the lookup even when the name matches.
			/// </summary>
			[Register ("hs__faqs")]
			public static int HsFaqs {
				get {
					if (hs__faqs_jfieldId == IntPtr.Zero)
						hs__faqs_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__faqs", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__faqs_jfieldId);
				} set {
					if (hs__faqs_jfieldId == IntPtr.Zero)
						hs__faqs_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__faqs", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__faqs_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// This Java name contains a longer chain of words, but it is treated the same as every
			/// other: the whole string is matched exactly, including case.
			/// </summary>
			[Register ("hs__local_msg_request_screenshot")]
			public static int HsLocalMsgRequestScreenshot {
				get {
					if (hs__local_msg_request_screenshot_jfieldId == IntPtr.Zero)
						hs__local_msg_request_screenshot_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__local_msg_request_screenshot", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__local_msg_request_screenshot_jfieldId);
				} set {
					if (hs__local_msg_request_screenshot_jfieldId == IntPtr.Zero)
						hs__local_msg_request_screenshot_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__local_msg_request_screenshot", "I");
					// As in every setter here, the try block protects nothing extra. It neither
					// catches nor translates exceptions, and nothing is restored on failure.
					try {
						JNIEnv.SetStaticField (class_ref, hs__local_msg_request_screenshot_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Nothing in these properties orders them relative to each other. Any property can be
			/// read or written first, and each one resolves only its own field.
			/// </summary>
			[Register ("hs__messages_fragment")]
			public static int HsMessagesFragment {
				get {
					if (hs__messages_fragment_jfieldId == IntPtr.Zero)
						hs__messages_fragment_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__messages_fragment", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__messages_fragment_jfieldId);
				} set {
					if (hs__messages_fragment_jfieldId == IntPtr.Zero)
						hs__messages_fragment_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__messages_fragment", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__messages_fragment_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Footer, header and list entries follow the same pattern; their names carry no
			/// special handling in the code.
			/// </summary>
			[Register ("hs__messages_list_footer")]
			public static int HsMessagesListFooter {
				get {
					if (hs__messages_list_footer_jfieldId == IntPtr.Zero)
						hs__messages_list_footer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__messages_list_footer", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__messages_list_footer_jfieldId);
				} set {
					if (hs__messages_list_footer_jfieldId == IntPtr.Zero)
						hs__messages_list_footer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__messages_list_footer", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__messages_list_footer_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// These properties hold no lock. Concurrent get and set calls on the same field are
			/// left to the JVM's own handling of static int access.
			/// </summary>
			[Register ("hs__msg_attachment_generic")]
			public static int HsMsgAttachmentGeneric {
				get {
					if (hs__msg_attachment_generic_jfieldId == IntPtr.Zero)
						hs__msg_attachment_generic_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_attachment_generic", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_attachment_generic_jfieldId);
				} set {
					if (hs__msg_attachment_generic_jfieldId == IntPtr.Zero)
						hs__msg_attachment_generic_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_attachment_generic", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_attachment_generic_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Each access crosses into JNI, so a caller that reads one of these values in a tight
			/// loop can keep it in a local variable.
			/// </summary>
			[Register ("hs__msg_attachment_image")]
			public static int HsMsgAttachmentImage {
				get {
					if (hs__msg_attachment_image_jfieldId == IntPtr.Zero)
						hs__msg_attachment_image_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_attachment_image", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_attachment_image_jfieldId);
				} set {
					if (hs__msg_attachment_image_jfieldId == IntPtr.Zero)
						hs__msg_attachment_image_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_attachment_image", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_attachment_image_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The cache field compared here is written only after the lookup call returns, so it
			/// never holds a half-set value.
			/// </summary>
			[Register ("hs__msg_confirmation_box")]
			public static int HsMsgConfirmationBox {
				get {
					if (hs__msg_confirmation_box_jfieldId == IntPtr.Zero)
						hs__msg_confirmation_box_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_confirmation_box", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_confirmation_box_jfieldId);
				} set {
					if (hs__msg_confirmation_box_jfieldId == IntPtr.Zero)
						hs__msg_confirmation_box_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_confirmation_box", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_confirmation_box_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Names that differ only in a suffix, such as this one and the one above, map to
			/// distinct Java fields, each with its own ID and cache.
			/// </summary>
			[Register ("hs__msg_confirmation_status")]
			public static int HsMsgConfirmationStatus {
				get {
					if (hs__msg_confirmation_status_jfieldId == IntPtr.Zero)
						hs__msg_confirmation_status_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_confirmation_status", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_confirmation_status_jfieldId);
				} set {
					if (hs__msg_confirmation_status_jfieldId == IntPtr.Zero)
						hs__msg_confirmation_status_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_confirmation_status", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_confirmation_status_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The Java names alone tell apart this field and the similar one with the extra
			/// "local" segment; mixing up the string literals would silently bind the wrong field.
			/// </summary>
			[Register ("hs__msg_request_screenshot")]
			public static int HsMsgRequestScreenshot {
				get {
					if (hs__msg_request_screenshot_jfieldId == IntPtr.Zero)
						hs__msg_request_screenshot_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_request_screenshot", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_request_screenshot_jfieldId);
				} set {
					if (hs__msg_request_screenshot_jfieldId == IntPtr.Zero)
						hs__msg_request_screenshot_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_request_screenshot", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_request_screenshot_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// A read returns only what the Java field holds at that moment; these properties do
			/// not default or validate it.
			/// </summary>
			[Register ("hs__msg_review_accepted")]
			public static int HsMsgReviewAccepted {
				get {
					if (hs__msg_review_accepted_jfieldId == IntPtr.Zero)
						hs__msg_review_accepted_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_review_accepted", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_review_accepted_jfieldId);
				} set {
					if (hs__msg_review_accepted_jfieldId == IntPtr.Zero)
						hs__msg_review_accepted_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_review_accepted", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_review_accepted_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Like its neighbours, this property exposes both get and set, so managed code can
			/// replace the value the Java side reads.
			/// </summary>
			[Register ("hs__msg_review_request")]
			public static int HsMsgReviewRequest {
				get {
					if (hs__msg_review_request_jfieldId == IntPtr.Zero)
						hs__msg_review_request_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_review_request", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_review_request_jfieldId);
				} set {
					if (hs__msg_review_request_jfieldId == IntPtr.Zero)
						hs__msg_review_request_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_review_request", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_review_request_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Because every block uses the same steps, behaviour is uniform across all the fields
			/// in this class. A change made to one block's pattern is not shared with the others.
			/// </summary>
			[Register ("hs__msg_screenshot_status")]
			public static int HsMsgScreenshotStatus {
				get {
					if (hs__msg_screenshot_status_jfieldId == IntPtr.Zero)
						hs__msg_screenshot_status_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_screenshot_status", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_screenshot_status_jfieldId);
				} set {
					if (hs__msg_screenshot_status_jfieldId == IntPtr.Zero)
						hs__msg_screenshot_status_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_screenshot_status", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_screenshot_status_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Pairs that differ in one segment, such as this one and the next, are still looked up
			/// separately; neither borrows the other's cached ID.
			/// </summary>
			[Register ("hs__msg_txt_admin")]
			public static int HsMsgTxtAdmin {
				get {
					if (hs__msg_txt_admin_jfieldId == IntPtr.Zero)
						hs__msg_txt_admin_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_txt_admin", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_txt_admin_jfieldId);
				} set {
					if (hs__msg_txt_admin_jfieldId == IntPtr.Zero)
						hs__msg_txt_admin_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_txt_admin", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_txt_admin_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The cache fields start at zero by default, which is exactly the sentinel the guard
			/// checks for, so no explicit initialisation is needed.
			/// </summary>
			[Register ("hs__msg_txt_user")]
			public static int HsMsgTxtUser {
				get {
					if (hs__msg_txt_user_jfieldId == IntPtr.Zero)
						hs__msg_txt_user_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_txt_user", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__msg_txt_user_jfieldId);
				} set {
					if (hs__msg_txt_user_jfieldId == IntPtr.Zero)
						hs__msg_txt_user_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__msg_txt_user", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__msg_txt_user_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Setting this property overwrites the Java field for the process, and nothing in this
			/// class puts back the earlier value.
			/// </summary>
			[Register ("hs__new_conversation_fragment")]
			public static int HsNewConversationFragment {
				get {
					if (hs__new_conversation_fragment_jfieldId == IntPtr.Zero)
						hs__new_conversation_fragment_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__new_conversation_fragment", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__new_conversation_fragment_jfieldId);
				} set {
					if (hs__new_conversation_fragment_jfieldId == IntPtr.Zero)
						hs__new_conversation_fragment_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__new_conversation_fragment", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__new_conversation_fragment_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Each of these lookups is cheap after the first call, but the first access to every
			/// property still makes one extra JNI call.
			/// </summary>
			[Register ("hs__no_faqs")]
			public static int HsNoFaqs {
				get {
					if (hs__no_faqs_jfieldId == IntPtr.Zero)
						hs__no_faqs_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__no_faqs", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__no_faqs_jfieldId);
				} set {
					if (hs__no_faqs_jfieldId == IntPtr.Zero)
						hs__no_faqs_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__no_faqs", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__no_faqs_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The managed name is the Java name in PascalCase with the prefix kept, so HsQuestion
			/// stands for the field whose exact string appears below.
			/// </summary>
			[Register ("hs__question")]
			public static int HsQuestion {
				get {
					if (hs__question_jfieldId == IntPtr.Zero)
						hs__question_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__question", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__question_jfieldId);
				} set {
					if (hs__question_jfieldId == IntPtr.Zero)
						hs__question_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__question", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__question_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// For this property, the Register string and the lookup strings must agree exactly;
			/// otherwise the getter and setter fail at run time, not at compile time.
			/// </summary>
			[Register ("hs__question_fragment")]
			public static int HsQuestionFragment {
				get {
					if (hs__question_fragment_jfieldId == IntPtr.Zero)
						hs__question_fragment_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__question_fragment", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__question_fragment_jfieldId);
				} set {
					if (hs__question_fragment_jfieldId == IntPtr.Zero)
						hs__question_fragment_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__question_fragment", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__question_fragment_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The plural in the Java name is matched exactly; a singular spelling would not
			/// resolve to this field.
			/// </summary>
			[Register ("hs__questions_list")]
			public static int HsQuestionsList {
				get {
					if (hs__questions_list_jfieldId == IntPtr.Zero)
						hs__questions_list_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__questions_list", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__questions_list_jfieldId);
				} set {
					if (hs__questions_list_jfieldId == IntPtr.Zero)
						hs__questions_list_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__questions_list", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__questions_list_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Reads and writes here go through the same cached ID, so after one successful lookup
			/// by either accessor, neither of them looks the field up again.
			/// </summary>
			[Register ("hs__screenshot_preview")]
			public static int HsScreenshotPreview {
				get {
					if (hs__screenshot_preview_jfieldId == IntPtr.Zero)
						hs__screenshot_preview_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_preview", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__screenshot_preview_jfieldId);
				} set {
					if (hs__screenshot_preview_jfieldId == IntPtr.Zero)
						hs__screenshot_preview_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_preview", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__screenshot_preview_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// This footer field and the search result footer below are separate Java fields, each
			/// with its own name string and its own cache.
			/// </summary>
			[Register ("hs__search_list_footer")]
			public static int HsSearchListFooter {
				get {
					if (hs__search_list_footer_jfieldId == IntPtr.Zero)
						hs__search_list_footer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_list_footer", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__search_list_footer_jfieldId);
				} set {
					if (hs__search_list_footer_jfieldId == IntPtr.Zero)
						hs__search_list_footer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_list_footer", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_list_footer_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Java fields are matched by their name string and signature only; the words in the
			/// name do not affect the lookup.
			/// </summary>
			[Register ("hs__search_result_activity")]
			public static int HsSearchResultActivity {
				get {
					if (hs__search_result_activity_jfieldId == IntPtr.Zero)
						hs__search_result_activity_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_result_activity", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__search_result_activity_jfieldId);
				} set {
					if (hs__search_result_activity_jfieldId == IntPtr.Zero)
						hs__search_result_activity_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_result_activity", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_result_activity_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// If class_ref were pointing at a different class, this lookup would fail unless that
			/// class also had a static int with this exact name.
			/// </summary>
			[Register ("hs__search_result_footer")]
			public static int HsSearchResultFooter {
				get {
					if (hs__search_result_footer_jfieldId == IntPtr.Zero)
						hs__search_result_footer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_result_footer", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__search_result_footer_jfieldId);
				} set {
					if (hs__search_result_footer_jfieldId == IntPtr.Zero)
						hs__search_result_footer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_result_footer", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_result_footer_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The get and set of this property never touch any other field's cache, so properties
			/// can be used in any order without affecting each other.
			/// </summary>
			[Register ("hs__search_result_header")]
			public static int HsSearchResultHeader {
				get {
					if (hs__search_result_header_jfieldId == IntPtr.Zero)
						hs__search_result_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_result_header", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__search_result_header_jfieldId);
				} set {
					if (hs__search_result_header_jfieldId == IntPtr.Zero)
						hs__search_result_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_result_header", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_result_header_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__section")]
			public static int HsSection {
				get {
					if (hs__section_jfieldId == IntPtr.Zero)
						hs__section_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__section", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__section_jfieldId);
				} set {
					if (hs__section_jfieldId == IntPtr.Zero)
						hs__section_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__section", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__section_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Digits in the Java name are kept in the managed name, so simple_list_item_1 becomes
			/// HsSimpleListItem1 while the lookup string keeps its underscores.
			/// </summary>
			[Register ("hs__simple_list_item_1")]
			public static int HsSimpleListItem1 {
				get {
					if (hs__simple_list_item_1_jfieldId == IntPtr.Zero)
						hs__simple_list_item_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__simple_list_item_1", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__simple_list_item_1_jfieldId);
				} set {
					if (hs__simple_list_item_1_jfieldId == IntPtr.Zero)
						hs__simple_list_item_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__simple_list_item_1", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__simple_list_item_1_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// This property and the one above differ only in their trailing digit, and that digit
			/// alone decides which Java field is bound.
			/// </summary>
			[Register ("hs__simple_list_item_3")]
			public static int HsSimpleListItem3 {
				get {
					if (hs__simple_list_item_3_jfieldId == IntPtr.Zero)
						hs__simple_list_item_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__simple_list_item_3", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__simple_list_item_3_jfieldId);
				} set {
					if (hs__simple_list_item_3_jfieldId == IntPtr.Zero)
						hs__simple_list_item_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__simple_list_item_3", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__simple_list_item_3_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Like the others, this getter returns whatever int the Java side holds, with no
			/// translation into a managed type.
			/// </summary>
			[Register ("hs__simple_search_view")]
			public static int HsSimpleSearchView {
				get {
					if (hs__simple_search_view_jfieldId == IntPtr.Zero)
						hs__simple_search_view_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__simple_search_view", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__simple_search_view_jfieldId);
				} set {
					if (hs__simple_search_view_jfieldId == IntPtr.Zero)
						hs__simple_search_view_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__simple_search_view", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__simple_search_view_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// This is the last field in the class and follows the same pattern: it caches the ID
			/// on first access and reads or writes the live value each time.
			/// </summary>
			[Register ("hs__video_loading_progress")]
			public static int HsVideoLoadingProgress {
				get {
					if (hs__video_loading_progress_jfieldId == IntPtr.Zero)
						hs__video_loading_progress_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__video_loading_progress", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__video_loading_progress_jfieldId);
				} set {
					// The setter's lookup guard is the same as the getter's, so the first set to
					// this field resolves and stores the ID for later gets as well.
					if (hs__video_loading_progress_jfieldId == IntPtr.Zero)
						hs__video_loading_progress_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__video_loading_progress", "I");
					try {
						// If this write throws, the empty finally lets the exception go to the
						// caller, and the field keeps its previous Java value.
						JNIEnv.SetStaticField (class_ref, hs__video_loading_progress_jfieldId, value);
					} finally {
					}
				}
			}
		}
	}
}
