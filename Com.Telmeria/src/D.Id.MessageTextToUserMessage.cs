/*
 * Exposes static int fields of the Java class com/telmeria/D$id to C# as read-write static
 * properties, going through JNI. Each property follows one pattern: on first use it looks up the
 * JNI field ID by name and signature "I" and caches it in its own static IntPtr slot, and then
 * reads or writes the Java static field directly. No values are held on the managed side, so every
 * get returns what the Java class holds at that moment. All accessors obtain the class handle
 * through class_ref, which resolves D$id once and reuses the stored handle.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria {
	public sealed partial class D : Java.Lang.Object {
		public sealed partial class Id : Java.Lang.Object {
			/// <summary>
			/// The Register name and the string passed to GetStaticFieldID must both match the Java
			/// field exactly, case and double underscore included, or the lookup cannot find it.
			/// </summary>
			[Register ("hs__messageText")]
			public static int HsMessageText {
				get {
					// IntPtr.Zero marks the ID as not yet resolved; if the lookup throws, the
					// assignment never runs, the slot stays zero and the next access retries the
					// lookup.
					if (hs__messageText_jfieldId == IntPtr.Zero)
						hs__messageText_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__messageText", "I");
					// Only the field ID is cached; the value itself is fetched from Java on every
					// read, so writes made by Java code or by the setter show up on the next get.
					return JNIEnv.GetStaticIntField (class_ref, hs__messageText_jfieldId);
				}
				// The setter writes the Java static field itself, so the new value is what Java
				// code reading hs__messageText sees from then on, not a managed copy.
				set {
					// The setter repeats the lazy lookup because it may be the first access;
					// getter and setter share one cache slot, so whichever runs first fills it for
					// both.
					if (hs__messageText_jfieldId == IntPtr.Zero)
						hs__messageText_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__messageText", "I");
					try {
						// The int type of value picks the int overload of SetStaticField, which
						// matches the "I" signature of the looked-up field.
						JNIEnv.SetStaticField (class_ref, hs__messageText_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The C# name drops the underscores and capitalises, for example hs__messagesList
			/// becomes HsMessagesList, while the Register string and lookup string keep the raw
			/// Java name.
			/// </summary>
			[Register ("hs__messagesList")]
			public static int HsMessagesList {
				get {
					// Each property owns a separate cache slot; pointing two properties at one
					// slot would make the second read whatever field the first resolved.
					if (hs__messagesList_jfieldId == IntPtr.Zero)
						hs__messagesList_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__messagesList", "I");
					// class_ref is evaluated again on each read, but it returns the stored class
					// handle after the first resolution, so only the field access itself crosses
					// into Java.
					return JNIEnv.GetStaticIntField (class_ref, hs__messagesList_jfieldId);
				}
				set {
					if (hs__messagesList_jfieldId == IntPtr.Zero)
						hs__messagesList_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__messagesList", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__messagesList_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// hs__newConversationFooter uses camelCase while hs__new_conversation below uses
			/// underscores; the Java names are kept as they are and must not be normalised to one
			/// style.
			/// </summary>
			[Register ("hs__newConversationFooter")]
			public static int HsNewConversationFooter {
				get {
					// Like every accessor here, the first get or set pays the lookup cost and
					// later calls only compare the slot against zero.
					if (hs__newConversationFooter_jfieldId == IntPtr.Zero)
						hs__newConversationFooter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__newConversationFooter", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__newConversationFooter_jfieldId);
				}
				set {
					if (hs__newConversationFooter_jfieldId == IntPtr.Zero)
						hs__newConversationFooter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__newConversationFooter", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__newConversationFooter_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// hs__new_conversation and hs__new_conversation_btn are two separate Java fields with
			/// separate slots, even though one name is a prefix of the other.
			/// </summary>
			[Register ("hs__new_conversation")]
			public static int HsNewConversation {
				get {
					if (hs__new_conversation_jfieldId == IntPtr.Zero)
						hs__new_conversation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__new_conversation", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__new_conversation_jfieldId);
				}
				set {
					if (hs__new_conversation_jfieldId == IntPtr.Zero)
						hs__new_conversation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__new_conversation", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__new_conversation_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The suffix in HsNewConversationBtn comes straight from hs__new_conversation_btn;
			/// renaming the C# property is fine, but the Register and lookup strings must stay
			/// unchanged.
			/// </summary>
			[Register ("hs__new_conversation_btn")]
			public static int HsNewConversationBtn {
				get {
					if (hs__new_conversation_btn_jfieldId == IntPtr.Zero)
						hs__new_conversation_btn_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__new_conversation_btn", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__new_conversation_btn_jfieldId);
				}
				set {
					if (hs__new_conversation_btn_jfieldId == IntPtr.Zero)
						hs__new_conversation_btn_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__new_conversation_btn", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__new_conversation_btn_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__notification_badge")]
			public static int HsNotificationBadge {
				get {
					if (hs__notification_badge_jfieldId == IntPtr.Zero)
						hs__notification_badge_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__notification_badge", "I");
					// A read returns whatever int the Java field currently holds; nothing here
					// validates or interprets that number.
					return JNIEnv.GetStaticIntField (class_ref, hs__notification_badge_jfieldId);
				}
				set {
					if (hs__notification_badge_jfieldId == IntPtr.Zero)
						hs__notification_badge_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__notification_badge", "I");
					try {
						// After this write, a read through HsNotificationBadge or from Java
						// returns the new value, because both go to the same Java static field.
						JNIEnv.SetStaticField (class_ref, hs__notification_badge_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__pager_tab_strip")]
			public static int HsPagerTabStrip {
				get {
					if (hs__pager_tab_strip_jfieldId == IntPtr.Zero)
						hs__pager_tab_strip_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__pager_tab_strip", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__pager_tab_strip_jfieldId);
				}
				set {
					if (hs__pager_tab_strip_jfieldId == IntPtr.Zero)
						hs__pager_tab_strip_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__pager_tab_strip", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__pager_tab_strip_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// hs__question here is a field of D$id; the Layout class has its own hs__question slot
			/// for the field of D$layout, and the two are independent.
			/// </summary>
			[Register ("hs__question")]
			public static int HsQuestion {
				get {
					if (hs__question_jfieldId == IntPtr.Zero)
						hs__question_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__question", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__question_jfieldId);
				}
				set {
					if (hs__question_jfieldId == IntPtr.Zero)
						hs__question_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__question", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__question_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Same lazy pattern: slot zero means look up, non-zero means use the cached ID
			/// directly.
			/// </summary>
			[Register ("hs__screenshot")]
			public static int HsScreenshot {
				get {
					if (hs__screenshot_jfieldId == IntPtr.Zero)
						hs__screenshot_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__screenshot_jfieldId);
				}
				set {
					if (hs__screenshot_jfieldId == IntPtr.Zero)
						hs__screenshot_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__screenshot_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__search_button")]
			public static int HsSearchButton {
				get {
					if (hs__search_button_jfieldId == IntPtr.Zero)
						hs__search_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_button", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__search_button_jfieldId);
				}
				set {
					if (hs__search_button_jfieldId == IntPtr.Zero)
						hs__search_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_button", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_button_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// HsSearchQuery and HsSearchQueryClear map to two distinct Java fields,
			/// hs__search_query and hs__search_query_clear, each resolved on its own.
			/// </summary>
			[Register ("hs__search_query")]
			public static int HsSearchQuery {
				get {
					if (hs__search_query_jfieldId == IntPtr.Zero)
						hs__search_query_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_query", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__search_query_jfieldId);
				}
				set {
					if (hs__search_query_jfieldId == IntPtr.Zero)
						hs__search_query_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_query", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_query_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__search_query_clear")]
			public static int HsSearchQueryClear {
				get {
					if (hs__search_query_clear_jfieldId == IntPtr.Zero)
						hs__search_query_clear_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_query_clear", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__search_query_clear_jfieldId);
				}
				set {
					if (hs__search_query_clear_jfieldId == IntPtr.Zero)
						hs__search_query_clear_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__search_query_clear", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__search_query_clear_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// hs__sectionContainer and hs__sectionFooter are camelCase after the prefix, unlike
			/// hs__sections_pager below, and the lookup strings reflect that exactly.
			/// </summary>
			[Register ("hs__sectionContainer")]
			public static int HsSectionContainer {
				get {
					if (hs__sectionContainer_jfieldId == IntPtr.Zero)
						hs__sectionContainer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sectionContainer", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__sectionContainer_jfieldId);
				}
				set {
					if (hs__sectionContainer_jfieldId == IntPtr.Zero)
						hs__sectionContainer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sectionContainer", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__sectionContainer_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__sectionFooter")]
			public static int HsSectionFooter {
				get {
					if (hs__sectionFooter_jfieldId == IntPtr.Zero)
						hs__sectionFooter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sectionFooter", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__sectionFooter_jfieldId);
				}
				set {
					if (hs__sectionFooter_jfieldId == IntPtr.Zero)
						hs__sectionFooter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sectionFooter", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__sectionFooter_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__sections_pager")]
			public static int HsSectionsPager {
				get {
					if (hs__sections_pager_jfieldId == IntPtr.Zero)
						hs__sections_pager_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sections_pager", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__sections_pager_jfieldId);
				}
				set {
					if (hs__sections_pager_jfieldId == IntPtr.Zero)
						hs__sections_pager_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sections_pager", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__sections_pager_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// hs__sendMessageBtn and the later send and send_anyway_button are separate Java
			/// fields; their similar names share nothing at the JNI level.
			/// </summary>
			[Register ("hs__sendMessageBtn")]
			public static int HsSendMessageBtn {
				get {
					if (hs__sendMessageBtn_jfieldId == IntPtr.Zero)
						hs__sendMessageBtn_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sendMessageBtn", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__sendMessageBtn_jfieldId);
				}
				set {
					if (hs__sendMessageBtn_jfieldId == IntPtr.Zero)
						hs__sendMessageBtn_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sendMessageBtn", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__sendMessageBtn_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The "I" signature must match the Java field's declared type; a field of another type
			/// would not be found under this signature.
			/// </summary>
			[Register ("hs__unhelpful_text")]
			public static int HsUnhelpfulText {
				get {
					if (hs__unhelpful_text_jfieldId == IntPtr.Zero)
						hs__unhelpful_text_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__unhelpful_text", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__unhelpful_text_jfieldId);
				}
				set {
					if (hs__unhelpful_text_jfieldId == IntPtr.Zero)
						hs__unhelpful_text_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__unhelpful_text", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__unhelpful_text_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__username")]
			public static int HsUsername {
				get {
					if (hs__username_jfieldId == IntPtr.Zero)
						hs__username_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__username", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__username_jfieldId);
				}
				set {
					if (hs__username_jfieldId == IntPtr.Zero)
						hs__username_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__username", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__username_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// HsWebViewParent and HsWebviewMainContent differ in capitalisation because the Java
			/// names do (webViewParent versus webview_main_content).
			/// </summary>
			[Register ("hs__webViewParent")]
			public static int HsWebViewParent {
				get {
					if (hs__webViewParent_jfieldId == IntPtr.Zero)
						hs__webViewParent_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__webViewParent", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__webViewParent_jfieldId);
				}
				set {
					if (hs__webViewParent_jfieldId == IntPtr.Zero)
						hs__webViewParent_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__webViewParent", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__webViewParent_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__webview_main_content")]
			public static int HsWebviewMainContent {
				get {
					if (hs__webview_main_content_jfieldId == IntPtr.Zero)
						hs__webview_main_content_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__webview_main_content", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__webview_main_content_jfieldId);
				}
				set {
					if (hs__webview_main_content_jfieldId == IntPtr.Zero)
						hs__webview_main_content_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__webview_main_content", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__webview_main_content_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// From here on the Java names have no hs__ prefix, yet they are resolved against the
			/// same D$id class through the same class_ref.
			/// </summary>
			[Register ("like_status")]
			public static int LikeStatus {
				get {
					if (like_status_jfieldId == IntPtr.Zero)
						like_status_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "like_status", "I");
					return JNIEnv.GetStaticIntField (class_ref, like_status_jfieldId);
				}
				set {
					if (like_status_jfieldId == IntPtr.Zero)
						like_status_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "like_status", "I");
					try {
						JNIEnv.SetStaticField (class_ref, like_status_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("option_text")]
			public static int OptionText {
				get {
					if (option_text_jfieldId == IntPtr.Zero)
						option_text_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "option_text", "I");
					return JNIEnv.GetStaticIntField (class_ref, option_text_jfieldId);
				}
				set {
					if (option_text_jfieldId == IntPtr.Zero)
						option_text_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "option_text", "I");
					try {
						JNIEnv.SetStaticField (class_ref, option_text_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// ratingBar keeps its camelCase Java name; only its first letter is capitalised for
			/// the C# property name RatingBar.
			/// </summary>
			[Register ("ratingBar")]
			public static int RatingBar {
				get {
					if (ratingBar_jfieldId == IntPtr.Zero)
						ratingBar_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ratingBar", "I");
					return JNIEnv.GetStaticIntField (class_ref, ratingBar_jfieldId);
				}
				set {
					if (ratingBar_jfieldId == IntPtr.Zero)
						ratingBar_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ratingBar", "I");
					try {
						JNIEnv.SetStaticField (class_ref, ratingBar_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The trailing digit in relativeLayout1 is part of the Java field name and must stay
			/// in the lookup string.
			/// </summary>
			[Register ("relativeLayout1")]
			public static int RelativeLayout1 {
				get {
					if (relativeLayout1_jfieldId == IntPtr.Zero)
						relativeLayout1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "relativeLayout1", "I");
					return JNIEnv.GetStaticIntField (class_ref, relativeLayout1_jfieldId);
				}
				set {
					if (relativeLayout1_jfieldId == IntPtr.Zero)
						relativeLayout1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "relativeLayout1", "I");
					try {
						JNIEnv.SetStaticField (class_ref, relativeLayout1_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Like every setter here, writing ReportIssue changes the Java static field for all
			/// code in the process that reads it, not just for this wrapper.
			/// </summary>
			[Register ("report_issue")]
			public static int ReportIssue {
				get {
					if (report_issue_jfieldId == IntPtr.Zero)
						report_issue_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "report_issue", "I");
					return JNIEnv.GetStaticIntField (class_ref, report_issue_jfieldId);
				}
				set {
					if (report_issue_jfieldId == IntPtr.Zero)
						report_issue_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "report_issue", "I");
					try {
						JNIEnv.SetStaticField (class_ref, report_issue_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("screenshotPreview")]
			public static int ScreenshotPreview {
				get {
					if (screenshotPreview_jfieldId == IntPtr.Zero)
						screenshotPreview_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "screenshotPreview", "I");
					return JNIEnv.GetStaticIntField (class_ref, screenshotPreview_jfieldId);
				}
				set {
					if (screenshotPreview_jfieldId == IntPtr.Zero)
						screenshotPreview_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "screenshotPreview", "I");
					try {
						JNIEnv.SetStaticField (class_ref, screenshotPreview_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("search_result_message")]
			public static int SearchResultMessage {
				get {
					if (search_result_message_jfieldId == IntPtr.Zero)
						search_result_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "search_result_message", "I");
					return JNIEnv.GetStaticIntField (class_ref, search_result_message_jfieldId);
				}
				set {
					if (search_result_message_jfieldId == IntPtr.Zero)
						search_result_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "search_result_message", "I");
					try {
						JNIEnv.SetStaticField (class_ref, search_result_message_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Send is a static property, not a method: reading it returns the int in the Java
			/// field send, and assigning to it overwrites that field.
			/// </summary>
			[Register ("send")]
			public static int Send {
				get {
					if (send_jfieldId == IntPtr.Zero)
						send_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "send", "I");
					return JNIEnv.GetStaticIntField (class_ref, send_jfieldId);
				}
				set {
					if (send_jfieldId == IntPtr.Zero)
						send_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "send", "I");
					try {
						JNIEnv.SetStaticField (class_ref, send_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("send_anyway_button")]
			public static int SendAnywayButton {
				get {
					if (send_anyway_button_jfieldId == IntPtr.Zero)
						send_anyway_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "send_anyway_button", "I");
					return JNIEnv.GetStaticIntField (class_ref, send_anyway_button_jfieldId);
				}
				set {
					if (send_anyway_button_jfieldId == IntPtr.Zero)
						send_anyway_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "send_anyway_button", "I");
					try {
						JNIEnv.SetStaticField (class_ref, send_anyway_button_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Submit follows the same lazy-lookup and live read/write pattern as every accessor
			/// above.
			/// </summary>
			[Register ("submit")]
			public static int Submit {
				get {
					if (submit_jfieldId == IntPtr.Zero)
						submit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "submit", "I");
					return JNIEnv.GetStaticIntField (class_ref, submit_jfieldId);
				}
				set {
					if (submit_jfieldId == IntPtr.Zero)
						submit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "submit", "I");
					try {
						JNIEnv.SetStaticField (class_ref, submit_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// UserMessage is the last field accessor; a new one needs its own Register name, its
			/// own static IntPtr slot and the same exact name in both lookup calls.
			/// </summary>
			[Register ("user_message")]
			public static int UserMessage {
				get {
					if (user_message_jfieldId == IntPtr.Zero)
						user_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "user_message", "I");
					return JNIEnv.GetStaticIntField (class_ref, user_message_jfieldId);
				}
				set {
					if (user_message_jfieldId == IntPtr.Zero)
						user_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "user_message", "I");
					try {
						JNIEnv.SetStaticField (class_ref, user_message_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// FindClass receives java_class_handle by ref. The first call resolves the nested
			/// class com/telmeria/D$id and stores the handle there, and later calls reuse it. Every
			/// accessor above goes through this property, so the class name must stay in JNI form
			/// with '$' for the nested class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/telmeria/D$id", ref java_class_handle);
				}
			}

			/// <summary>
			/// Returns the resolved D$id handle so the Java.Lang.Object base works with this exact
			/// Java class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Paired with ThresholdClass, this tells the base that Id is the managed type bound to
			/// D$id.
			/// </summary>
			protected override Type ThresholdType {
				get { return typeof (Id); }
			}

		}
	}
}
