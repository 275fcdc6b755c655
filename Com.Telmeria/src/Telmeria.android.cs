/*
 * Exposes static int fields of a Java class to C# through JNI, with one static property per Java
 * field in the nested String class. Each property names its Java field twice: in a Register
 * attribute and in the string it passes to JNIEnv. A get or set first checks that property's
 * cached field-ID IntPtr and, while it is still zero, looks the ID up against class_ref and stores
 * it. It then calls GetStaticIntField or SetStaticField with that ID. Only the field IDs are held
 * on the managed side; the int values stay in Java, so reads see the current Java value and writes
 * change it for Java code too.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Com.Telmeria
{
    /// <summary>
    ///     <para>Constants used to generate localized strings for the Telmeria SDK.</para>
    /// </summary>
    public sealed partial class D : global::Java.Lang.Object
    {


        public sealed partial class String : global::Java.Lang.Object {
            /// <summary>
            /// HsDataNotFoundMsg maps to the Java static field hs__data_not_found_msg. The "I"
            /// signature passed to GetStaticFieldID is the JNI type code for a Java int, which
            /// matches the C# int type of the property.
            /// </summary>
            [global::Android.Runtime.Register("hs__data_not_found_msg")]
            public static int HsDataNotFoundMsg {
            	get {
            		// A zero handle means this field has not been resolved yet. The lookup runs
            		// once and the ID is reused on later calls, because a JNI field ID stays valid
            		// for as long as its class stays loaded.
            		if (hs__data_not_found_msg_jfieldId == IntPtr.Zero)
            			hs__data_not_found_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__data_not_found_msg", "I");
            		// No managed copy of the value is kept, so each get calls into Java. A value
            		// changed by Java code, or by the setter below, shows up on the next read.
            		return JNIEnv.GetStaticIntField (class_ref, hs__data_not_found_msg_jfieldId);
            	}
            	set {
            		// The setter repeats the lazy lookup because a write can happen before any
            		// read. Without it, SetStaticField would be handed a zero field ID.
            		if (hs__data_not_found_msg_jfieldId == IntPtr.Zero)
            			hs__data_not_found_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__data_not_found_msg", "I");
            		try {
            			// Writes the int straight into the Java static field. Java code that later
            			// reads hs__data_not_found_msg sees the new value, and so does the getter
            			// above.
            			JNIEnv.SetStaticField (class_ref, hs__data_not_found_msg_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// Uses the same lazy-lookup pattern for hs__default_notification_content_title. Each
            /// property has its own ID cache, so resolving one property leaves the others
            /// unresolved until they are first used.
            /// </summary>
            [global::Android.Runtime.Register("hs__default_notification_content_title")]
            public static int HsDefaultNotificationContentTitle {
            	get {
            		// If GetStaticFieldID throws, the assignment never runs and the cached ID
            		// stays zero. The next access to this property then tries the lookup again.
            		if (hs__default_notification_content_title_jfieldId == IntPtr.Zero)
            			hs__default_notification_content_title_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__default_notification_content_title", "I");
            		// The read needs both class_ref and the resolved field ID. The lookup above
            		// must therefore finish before this call.
            		return JNIEnv.GetStaticIntField (class_ref, hs__default_notification_content_title_jfieldId);
            	}
            	set {
            		if (hs__default_notification_content_title_jfieldId == IntPtr.Zero)
            			hs__default_notification_content_title_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__default_notification_content_title", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__default_notification_content_title_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsEmailRequiredHint reads and writes hs__email_required_hint. The field-name string
            /// must match the Java field exactly, including the double underscore. Renaming the C#
            /// property does not change what gets looked up.
            /// </summary>
            [global::Android.Runtime.Register("hs__email_required_hint")]
            public static int HsEmailRequiredHint {
            	get {
            		if (hs__email_required_hint_jfieldId == IntPtr.Zero)
            			hs__email_required_hint_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__email_required_hint", "I");
            		// Returns the Java int as it is, with no range check or conversion. Zero or
            		// negative values come back unchanged.
            		return JNIEnv.GetStaticIntField (class_ref, hs__email_required_hint_jfieldId);
            	}
            	set {
            		if (hs__email_required_hint_jfieldId == IntPtr.Zero)
            			hs__email_required_hint_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__email_required_hint", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__email_required_hint_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFaqHeader is tied to hs__faq_header. The Register attribute and the string
            /// literals in the accessors carry the same name, and both must be changed together if
            /// the Java field is renamed.
            /// </summary>
            [global::Android.Runtime.Register("hs__faq_header")]
            public static int HsFaqHeader {
            	get {
            		if (hs__faq_header_jfieldId == IntPtr.Zero)
            			hs__faq_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__faq_header", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__faq_header_jfieldId);
            	}
            	set {
            		if (hs__faq_header_jfieldId == IntPtr.Zero)
            			hs__faq_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__faq_header", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__faq_header_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFaqsSearchFooter binds hs__faqs_search_footer, which is a different field from
            /// hs__faq_header above. The two names differ only by an s and the extra word
            /// search_footer, so mixing them up reads the wrong field.
            /// </summary>
            [global::Android.Runtime.Register("hs__faqs_search_footer")]
            public static int HsFaqsSearchFooter {
            	get {
            		if (hs__faqs_search_footer_jfieldId == IntPtr.Zero)
            			hs__faqs_search_footer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__faqs_search_footer", "I");
            		// Reads the current value of hs__faqs_search_footer from Java each time
            		// through the cached field ID.
            		return JNIEnv.GetStaticIntField (class_ref, hs__faqs_search_footer_jfieldId);
            	}
            	set {
            		if (hs__faqs_search_footer_jfieldId == IntPtr.Zero)
            			hs__faqs_search_footer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__faqs_search_footer", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__faqs_search_footer_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFeedbackButton reads and writes hs__feedback_button. Like the other properties, it
            /// resolves its field ID on first access from either accessor and keeps it for the life
            /// of the process.
            /// </summary>
            [global::Android.Runtime.Register("hs__feedback_button")]
            public static int HsFeedbackButton {
            	get {
            		if (hs__feedback_button_jfieldId == IntPtr.Zero)
            			hs__feedback_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__feedback_button", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__feedback_button_jfieldId);
            	}
            	set {
            		if (hs__feedback_button_jfieldId == IntPtr.Zero)
            			hs__feedback_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__feedback_button", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__feedback_button_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileNotFoundMsg maps to hs__file_not_found_msg, which is a separate Java field
            /// from hs__data_not_found_msg at the top. Each has its own cached field ID.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_not_found_msg")]
            public static int HsFileNotFoundMsg {
            	get {
            		if (hs__file_not_found_msg_jfieldId == IntPtr.Zero)
            			hs__file_not_found_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_not_found_msg", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_not_found_msg_jfieldId);
            	}
            	set {
            		if (hs__file_not_found_msg_jfieldId == IntPtr.Zero)
            			hs__file_not_found_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_not_found_msg", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_not_found_msg_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileTypeAudio is the first of eight consecutive hs__file_type_ bindings. They have
            /// the same shape, and only the field name and ID cache change between them.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_type_audio")]
            public static int HsFileTypeAudio {
            	get {
            		if (hs__file_type_audio_jfieldId == IntPtr.Zero)
            			hs__file_type_audio_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_audio", "I");
            		// Fetches the current hs__file_type_audio value from Java through the field ID
            		// cached just above.
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_type_audio_jfieldId);
            	}
            	set {
            		if (hs__file_type_audio_jfieldId == IntPtr.Zero)
            			hs__file_type_audio_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_audio", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_type_audio_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileTypeCsv binds hs__file_type_csv. A setter call here changes the Java-side
            /// static field that all readers share, not a managed copy.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_type_csv")]
            public static int HsFileTypeCsv {
            	get {
            		if (hs__file_type_csv_jfieldId == IntPtr.Zero)
            			hs__file_type_csv_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_csv", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_type_csv_jfieldId);
            	}
            	set {
            		if (hs__file_type_csv_jfieldId == IntPtr.Zero)
            			hs__file_type_csv_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_csv", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_type_csv_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileTypeMsOffice binds hs__file_type_ms_office. The C# name drops the underscores,
            /// but the lookup string keeps the exact Java spelling.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_type_ms_office")]
            public static int HsFileTypeMsOffice {
            	get {
            		if (hs__file_type_ms_office_jfieldId == IntPtr.Zero)
            			hs__file_type_ms_office_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_ms_office", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_type_ms_office_jfieldId);
            	}
            	set {
            		if (hs__file_type_ms_office_jfieldId == IntPtr.Zero)
            			hs__file_type_ms_office_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_ms_office", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_type_ms_office_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileTypePdf binds hs__file_type_pdf. Its field ID is resolved on whichever
            /// accessor runs first and is then shared by both.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_type_pdf")]
            public static int HsFileTypePdf {
            	get {
            		if (hs__file_type_pdf_jfieldId == IntPtr.Zero)
            			hs__file_type_pdf_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_pdf", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_type_pdf_jfieldId);
            	}
            	set {
            		if (hs__file_type_pdf_jfieldId == IntPtr.Zero)
            			hs__file_type_pdf_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_pdf", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_type_pdf_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileTypeRtf binds hs__file_type_rtf. It follows the same check, resolve, then read
            /// or write order as the properties above.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_type_rtf")]
            public static int HsFileTypeRtf {
            	get {
            		if (hs__file_type_rtf_jfieldId == IntPtr.Zero)
            			hs__file_type_rtf_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_rtf", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_type_rtf_jfieldId);
            	}
            	set {
            		if (hs__file_type_rtf_jfieldId == IntPtr.Zero)
            			hs__file_type_rtf_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_rtf", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_type_rtf_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileTypeText binds hs__file_type_text, and the value goes through unchanged as a
            /// Java int.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_type_text")]
            public static int HsFileTypeText {
            	get {
            		if (hs__file_type_text_jfieldId == IntPtr.Zero)
            			hs__file_type_text_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_text", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_type_text_jfieldId);
            	}
            	set {
            		if (hs__file_type_text_jfieldId == IntPtr.Zero)
            			hs__file_type_text_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_text", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_type_text_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileTypeUnknown binds hs__file_type_unknown. The property just relays whatever int
            /// the Java field holds; it has no fallback behaviour of its own.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_type_unknown")]
            public static int HsFileTypeUnknown {
            	get {
            		if (hs__file_type_unknown_jfieldId == IntPtr.Zero)
            			hs__file_type_unknown_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_unknown", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_type_unknown_jfieldId);
            	}
            	set {
            		if (hs__file_type_unknown_jfieldId == IntPtr.Zero)
            			hs__file_type_unknown_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_unknown", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_type_unknown_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsFileTypeVideo binds hs__file_type_video, the last of the hs__file_type_ group.
            /// </summary>
            [global::Android.Runtime.Register("hs__file_type_video")]
            public static int HsFileTypeVideo {
            	get {
            		if (hs__file_type_video_jfieldId == IntPtr.Zero)
            			hs__file_type_video_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_video", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__file_type_video_jfieldId);
            	}
            	set {
            		if (hs__file_type_video_jfieldId == IntPtr.Zero)
            			hs__file_type_video_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__file_type_video", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__file_type_video_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsHelpHeader binds hs__help_header. Reading it before the setter is ever called
            /// returns whatever the Java field already holds.
            /// </summary>
            [global::Android.Runtime.Register("hs__help_header")]
            public static int HsHelpHeader {
            	get {
            		if (hs__help_header_jfieldId == IntPtr.Zero)
            			hs__help_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__help_header", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__help_header_jfieldId);
            	}
            	set {
            		if (hs__help_header_jfieldId == IntPtr.Zero)
            			hs__help_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__help_header", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__help_header_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsInvalidDescriptionError binds hs__invalid_description_error, with its own lazily
            /// resolved field ID.
            /// </summary>
            [global::Android.Runtime.Register("hs__invalid_description_error")]
            public static int HsInvalidDescriptionError {
            	get {
            		if (hs__invalid_description_error_jfieldId == IntPtr.Zero)
            			hs__invalid_description_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__invalid_description_error", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__invalid_description_error_jfieldId);
            	}
            	set {
            		if (hs__invalid_description_error_jfieldId == IntPtr.Zero)
            			hs__invalid_description_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__invalid_description_error", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__invalid_description_error_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsInvalidEmailError binds hs__invalid_email_error. It is a different field from
            /// hs__email_required_hint even though both names involve email.
            /// </summary>
            [global::Android.Runtime.Register("hs__invalid_email_error")]
            public static int HsInvalidEmailError {
            	get {
            		if (hs__invalid_email_error_jfieldId == IntPtr.Zero)
            			hs__invalid_email_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__invalid_email_error", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__invalid_email_error_jfieldId);
            	}
            	set {
            		if (hs__invalid_email_error_jfieldId == IntPtr.Zero)
            			hs__invalid_email_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__invalid_email_error", "I");
            		try {
            			// After this write, the getter and any Java reader of
            			// hs__invalid_email_error see the new int.
            			JNIEnv.SetStaticField (class_ref, hs__invalid_email_error_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsMarkHelpfulToast binds hs__mark_helpful_toast, and the next property binds its
            /// unhelpful counterpart. Their names differ by the un prefix, so take care to keep
            /// each pair of strings consistent.
            /// </summary>
            [global::Android.Runtime.Register("hs__mark_helpful_toast")]
            public static int HsMarkHelpfulToast {
            	get {
            		if (hs__mark_helpful_toast_jfieldId == IntPtr.Zero)
            			hs__mark_helpful_toast_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__mark_helpful_toast", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__mark_helpful_toast_jfieldId);
            	}
            	set {
            		if (hs__mark_helpful_toast_jfieldId == IntPtr.Zero)
            			hs__mark_helpful_toast_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__mark_helpful_toast", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__mark_helpful_toast_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsMarkUnhelpfulToast binds hs__mark_unhelpful_toast, and its ID cache is independent
            /// of the helpful one.
            /// </summary>
            [global::Android.Runtime.Register("hs__mark_unhelpful_toast")]
            public static int HsMarkUnhelpfulToast {
            	get {
            		if (hs__mark_unhelpful_toast_jfieldId == IntPtr.Zero)
            			hs__mark_unhelpful_toast_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__mark_unhelpful_toast", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__mark_unhelpful_toast_jfieldId);
            	}
            	set {
            		if (hs__mark_unhelpful_toast_jfieldId == IntPtr.Zero)
            			hs__mark_unhelpful_toast_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__mark_unhelpful_toast", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__mark_unhelpful_toast_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsNetworkErrorMsg binds hs__network_error_msg. The next property,
            /// hs__network_unavailable_msg, is a separate Java field with its own cache.
            /// </summary>
            [global::Android.Runtime.Register("hs__network_error_msg")]
            public static int HsNetworkErrorMsg {
            	get {
            		if (hs__network_error_msg_jfieldId == IntPtr.Zero)
            			hs__network_error_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__network_error_msg", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__network_error_msg_jfieldId);
            	}
            	set {
            		if (hs__network_error_msg_jfieldId == IntPtr.Zero)
            			hs__network_error_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__network_error_msg", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__network_error_msg_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsNetworkUnavailableMsg binds hs__network_unavailable_msg. It uses the same
            /// lookup-then-access order as the other properties.
            /// </summary>
            [global::Android.Runtime.Register("hs__network_unavailable_msg")]
            public static int HsNetworkUnavailableMsg {
            	get {
            		if (hs__network_unavailable_msg_jfieldId == IntPtr.Zero)
            			hs__network_unavailable_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__network_unavailable_msg", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__network_unavailable_msg_jfieldId);
            	}
            	set {
            		if (hs__network_unavailable_msg_jfieldId == IntPtr.Zero)
            			hs__network_unavailable_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__network_unavailable_msg", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__network_unavailable_msg_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsNewConversationHeader binds hs__new_conversation_header, resolving the field ID
            /// the first time either accessor runs.
            /// </summary>
            [global::Android.Runtime.Register("hs__new_conversation_header")]
            public static int HsNewConversationHeader {
            	get {
            		if (hs__new_conversation_header_jfieldId == IntPtr.Zero)
            			hs__new_conversation_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__new_conversation_header", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__new_conversation_header_jfieldId);
            	}
            	set {
            		if (hs__new_conversation_header_jfieldId == IntPtr.Zero)
            			hs__new_conversation_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__new_conversation_header", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__new_conversation_header_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsQuestionHeader binds hs__question_header. The value is read from Java on each get,
            /// not stored on the C# side.
            /// </summary>
            [global::Android.Runtime.Register("hs__question_header")]
            public static int HsQuestionHeader {
            	get {
            		if (hs__question_header_jfieldId == IntPtr.Zero)
            			hs__question_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__question_header", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__question_header_jfieldId);
            	}
            	set {
            		if (hs__question_header_jfieldId == IntPtr.Zero)
            			hs__question_header_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__question_header", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__question_header_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsRateButton binds hs__rate_button. It is a plain int pass-through in both
            /// directions.
            /// </summary>
            [global::Android.Runtime.Register("hs__rate_button")]
            public static int HsRateButton {
            	get {
            		if (hs__rate_button_jfieldId == IntPtr.Zero)
            			hs__rate_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__rate_button", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__rate_button_jfieldId);
            	}
            	set {
            		if (hs__rate_button_jfieldId == IntPtr.Zero)
            			hs__rate_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__rate_button", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__rate_button_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsReviewAcceptedMessage is the first of five hs__review_ bindings. Each one keeps
            /// its own field ID, so resolving one does not resolve the rest.
            /// </summary>
            [global::Android.Runtime.Register("hs__review_accepted_message")]
            public static int HsReviewAcceptedMessage {
            	get {
            		if (hs__review_accepted_message_jfieldId == IntPtr.Zero)
            			hs__review_accepted_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_accepted_message", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__review_accepted_message_jfieldId);
            	}
            	set {
            		if (hs__review_accepted_message_jfieldId == IntPtr.Zero)
            			hs__review_accepted_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_accepted_message", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__review_accepted_message_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsReviewCloseButton binds hs__review_close_button. A bad field-name string here
            /// would make the lookup throw on first access, not at startup.
            /// </summary>
            [global::Android.Runtime.Register("hs__review_close_button")]
            public static int HsReviewCloseButton {
            	get {
            		if (hs__review_close_button_jfieldId == IntPtr.Zero)
            			hs__review_close_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_close_button", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__review_close_button_jfieldId);
            	}
            	set {
            		if (hs__review_close_button_jfieldId == IntPtr.Zero)
            			hs__review_close_button_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_close_button", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__review_close_button_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsReviewMessage binds hs__review_message. Do not confuse it with
            /// hs__review_request_message, which comes next and is a separate field.
            /// </summary>
            [global::Android.Runtime.Register("hs__review_message")]
            public static int HsReviewMessage {
            	get {
            		if (hs__review_message_jfieldId == IntPtr.Zero)
            			hs__review_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_message", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__review_message_jfieldId);
            	}
            	set {
            		if (hs__review_message_jfieldId == IntPtr.Zero)
            			hs__review_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_message", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__review_message_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsReviewRequestMessage binds hs__review_request_message, which has its own cached
            /// ID.
            /// </summary>
            [global::Android.Runtime.Register("hs__review_request_message")]
            public static int HsReviewRequestMessage {
            	get {
            		if (hs__review_request_message_jfieldId == IntPtr.Zero)
            			hs__review_request_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_request_message", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__review_request_message_jfieldId);
            	}
            	set {
            		if (hs__review_request_message_jfieldId == IntPtr.Zero)
            			hs__review_request_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_request_message", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__review_request_message_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsReviewTitle binds hs__review_title, the last of the hs__review_ group.
            /// </summary>
            [global::Android.Runtime.Register("hs__review_title")]
            public static int HsReviewTitle {
            	get {
            		if (hs__review_title_jfieldId == IntPtr.Zero)
            			hs__review_title_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_title", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__review_title_jfieldId);
            	}
            	set {
            		if (hs__review_title_jfieldId == IntPtr.Zero)
            			hs__review_title_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__review_title", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__review_title_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsScreenType binds hs__screen_type. Watch the spelling: the next three fields use
            /// screenshot, not screen.
            /// </summary>
            [global::Android.Runtime.Register("hs__screen_type")]
            public static int HsScreenType {
            	get {
            		if (hs__screen_type_jfieldId == IntPtr.Zero)
            			hs__screen_type_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screen_type", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__screen_type_jfieldId);
            	}
            	set {
            		if (hs__screen_type_jfieldId == IntPtr.Zero)
            			hs__screen_type_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screen_type", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__screen_type_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsScreenshotAdd binds hs__screenshot_add. Its field ID is cached after the first
            /// successful lookup.
            /// </summary>
            [global::Android.Runtime.Register("hs__screenshot_add")]
            public static int HsScreenshotAdd {
            	get {
            		if (hs__screenshot_add_jfieldId == IntPtr.Zero)
            			hs__screenshot_add_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_add", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__screenshot_add_jfieldId);
            	}
            	set {
            		if (hs__screenshot_add_jfieldId == IntPtr.Zero)
            			hs__screenshot_add_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_add", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__screenshot_add_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsScreenshotCloudAttachError binds hs__screenshot_cloud_attach_error. The long Java
            /// name appears in three places here, and all three must match exactly.
            /// </summary>
            [global::Android.Runtime.Register("hs__screenshot_cloud_attach_error")]
            public static int HsScreenshotCloudAttachError {
            	get {
            		if (hs__screenshot_cloud_attach_error_jfieldId == IntPtr.Zero)
            			hs__screenshot_cloud_attach_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_cloud_attach_error", "I");
            		return JNIEnv.GetStaticIntField (class_ref, hs__screenshot_cloud_attach_error_jfieldId);
            	}
            	set {
            		if (hs__screenshot_cloud_attach_error_jfieldId == IntPtr.Zero)
            			hs__screenshot_cloud_attach_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_cloud_attach_error", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__screenshot_cloud_attach_error_jfieldId, value);
            		} finally {
            		}
            	}
            }

            /// <summary>
            /// HsScreenshotLimitError binds hs__screenshot_limit_error, the last property in the
            /// nested String class. It follows the same lazy-ID, read-or-write-through pattern as
            /// the rest.
            /// </summary>
            [global::Android.Runtime.Register("hs__screenshot_limit_error")]
            public static int HsScreenshotLimitError {
            	get {
            		if (hs__screenshot_limit_error_jfieldId == IntPtr.Zero)
            			hs__screenshot_limit_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_limit_error", "I");
            		// Like every getter in this class, this reads the live Java value, so a write
            		// from Java is visible here at once.
            		return JNIEnv.GetStaticIntField (class_ref, hs__screenshot_limit_error_jfieldId);
            	}
            	set {
            		if (hs__screenshot_limit_error_jfieldId == IntPtr.Zero)
            			hs__screenshot_limit_error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__screenshot_limit_error", "I");
            		try {
            			JNIEnv.SetStaticField (class_ref, hs__screenshot_limit_error_jfieldId, value);
            		} finally {
            		}
            	}
            }
        }
    }
}
