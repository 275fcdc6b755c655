/*
 * Exposes the static int fields of the Java class com/telmeria/D$id to C# as static properties of
 * the nested class D.Id, and reads or writes them through JNI on each access. Each property looks
 * up its JNI field ID by name, with signature "I", the first time it is used. It caches that ID in
 * a private static IntPtr and then passes it, with class_ref, to the static get or set call. The
 * getters keep no copy of the values, so a write made through a setter or on the Java side shows
 * up on the next read. The public constructor creates a new Java instance in two steps and adopts
 * the returned reference as this peer's handle. The internal constructor wraps a Java reference
 * that already exists.
 */
using System;

using Android.Runtime;

namespace Com.Telmeria {
    #region R
    public sealed partial class D : global::Java.Lang.Object {

    #region id class

        [global::Android.Runtime.Register ("com/telmeria/D$id", DoNotGenerateAcw=true)]
        public sealed partial class Id : global::Java.Lang.Object {
            /// <summary>
            /// Each static IntPtr here holds the JNI field ID of one static int on the Java class,
            /// and stays zero until the matching property is first read or written. A property's
            /// getter and setter share the slot, so whichever runs first does the one lookup and
            /// the other reuses the result.
            /// </summary>
            static IntPtr additional_feedback_jfieldId;
            static IntPtr admin_message_jfieldId;
            static IntPtr button_separator_jfieldId;
            static IntPtr change_jfieldId;
            static IntPtr csat_dislike_msg_jfieldId;
            static IntPtr csat_like_msg_jfieldId;
            static IntPtr csat_view_stub_jfieldId;
            static IntPtr divider_jfieldId;
            static IntPtr hs__action_add_conversation_jfieldId;
            static IntPtr hs__action_done_jfieldId;
            static IntPtr hs__action_faq_helpful_jfieldId;
            static IntPtr hs__action_faq_unhelpful_jfieldId;
            static IntPtr hs__action_report_issue_jfieldId;
            static IntPtr hs__action_search_jfieldId;
            static IntPtr hs__actionbar_compat_jfieldId;
            static IntPtr hs__actionbar_compat_home_jfieldId;
            static IntPtr hs__actionbar_compat_item_refresh_progress_jfieldId;
            static IntPtr hs__actionbar_compat_up_jfieldId;
            static IntPtr hs__attach_screenshot_jfieldId;
            static IntPtr hs__confirmation_jfieldId;
            static IntPtr hs__contactUsContainer_jfieldId;
            static IntPtr hs__contact_us_btn_jfieldId;
            static IntPtr hs__conversationDetail_jfieldId;
            static IntPtr hs__conversation_icon_jfieldId;
            static IntPtr hs__customViewContainer_jfieldId;
            static IntPtr hs__email_jfieldId;
            static IntPtr hs__fragment_holder_jfieldId;
            static IntPtr hs__helpful_text_jfieldId;
            static IntPtr hs__telmeriaActivityFooter_jfieldId;
            static IntPtr hs__messageText_jfieldId;
            static IntPtr hs__messagesList_jfieldId;
            static IntPtr hs__newConversationFooter_jfieldId;
            static IntPtr hs__new_conversation_jfieldId;
            static IntPtr hs__new_conversation_btn_jfieldId;
            static IntPtr hs__notification_badge_jfieldId;
            static IntPtr hs__pager_tab_strip_jfieldId;
            static IntPtr hs__question_jfieldId;
            static IntPtr hs__screenshot_jfieldId;
            static IntPtr hs__search_button_jfieldId;
            static IntPtr hs__search_query_jfieldId;
            static IntPtr hs__search_query_clear_jfieldId;
            static IntPtr hs__sectionContainer_jfieldId;
            static IntPtr hs__sectionFooter_jfieldId;
            static IntPtr hs__sections_pager_jfieldId;
            static IntPtr hs__sendMessageBtn_jfieldId;
            static IntPtr hs__unhelpful_text_jfieldId;
            static IntPtr hs__username_jfieldId;
            static IntPtr hs__webViewParent_jfieldId;
            static IntPtr hs__webview_main_content_jfieldId;
            static IntPtr like_status_jfieldId;
            static IntPtr option_text_jfieldId;
            static IntPtr ratingBar_jfieldId;
            static IntPtr relativeLayout1_jfieldId;
            static IntPtr report_issue_jfieldId;
            static IntPtr screenshotPreview_jfieldId;
            static IntPtr search_result_message_jfieldId;
            static IntPtr send_jfieldId;
            static IntPtr send_anyway_button_jfieldId;
            static IntPtr submit_jfieldId;
            static IntPtr user_message_jfieldId;
            /// <summary>
            /// Handle to the Java class com/telmeria/D$id, shared by every static accessor;
            /// class_ref is read in all of them, so it must be valid before any property is
            /// touched.
            /// </summary>
            internal static IntPtr java_class_handle;

            /// <summary>
            /// JNI method ID of the Java no-argument constructor. It is looked up on the first
            /// direct construction and reused after that, and it stays zero if no instance is ever
            /// built that way.
            /// </summary>
            static IntPtr id_ctor;

            /// <summary>
            /// Wraps a Java object that already exists; transfer tells the base class how to treat
            /// javaReference, for example whether to take over ownership of the reference or leave
            /// it with the caller.
            /// </summary>
            internal Id (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Binds this constructor to the Java constructor with signature "()V", the one that
            /// takes no arguments and returns void.
            /// </summary>
            [global::Android.Runtime.Register (".ctor", "()V", "")]
            public Id ()
                : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // The base call above passes IntPtr.Zero, so a non-zero handle here means a Java
                // object is already attached to this peer, and no new one is created.
                if (Handle != IntPtr.Zero)
                    return;

                try {
                    // This path creates the object from the runtime type with the "()V" signature
                    // instead of using the cached constructor ID, then finishes construction on
                    // the adopted handle and returns.
                    if (GetType () != typeof (Id)) {
                        SetHandle (
                                JNIEnv.StartCreateInstance (GetType (), "()V"),
                                JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance (Handle, "()V");
                        return;
                    }

                    // Zero means the constructor ID hasn't been fetched yet; after the first
                    // lookup, later constructions skip straight to creating the instance.
                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                    // Creation takes two calls. The start call returns a local reference to the
                    // new Java object, and SetHandle adopts it with TransferLocalRef so the peer
                    // owns it from here on. The finish call then runs the constructor identified
                    // by id_ctor on that handle.
                    SetHandle (
                            JNIEnv.StartCreateInstance (class_ref, id_ctor),
                            JniHandleOwnership.TransferLocalRef);
                    // Must come after SetHandle because it works on Handle; called any earlier, it
                    // would receive IntPtr.Zero.
                    JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
                } finally {
                }
            }

            /// <summary>
            /// Maps the managed name AdditionalFeedback to the Java static field
            /// additional_feedback. The lookup string below must match the Java name exactly,
            /// because a mismatch makes the JNI lookup raise NoSuchFieldError instead of returning
            /// an ID.
            /// </summary>
            [Register ("additional_feedback")]
            public static int AdditionalFeedback {
                get {
                    if (additional_feedback_jfieldId == IntPtr.Zero)
                        additional_feedback_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "additional_feedback", "I");
                    // Reads the current Java value each time rather than a C# copy, so it reflects
                    // any earlier write by the setter or by Java code.
                    return JNIEnv.GetStaticIntField (class_ref, additional_feedback_jfieldId);
                }
                set {
                    // Uses the same lazy lookup as the getter, so a set that comes before any read
                    // still resolves the ID first and leaves it cached for the getter.
                    if (additional_feedback_jfieldId == IntPtr.Zero)
                        additional_feedback_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "additional_feedback", "I");
                    try {
                        // The value is written into the Java class itself, so later reads of this
                        // field from C# or from Java see it.
                        JNIEnv.SetStaticField (class_ref, additional_feedback_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Worked case: the first read of AdminMessage finds admin_message_jfieldId at zero,
            /// looks up "admin_message" with signature "I" and stores the result. A second read
            /// finds the slot non-zero and goes straight to GetStaticIntField.
            /// </summary>
            [Register ("admin_message")]
            public static int AdminMessage {
                get {
                    if (admin_message_jfieldId == IntPtr.Zero)
                        admin_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "admin_message", "I");
                    return JNIEnv.GetStaticIntField (class_ref, admin_message_jfieldId);
                }
                set {
                    if (admin_message_jfieldId == IntPtr.Zero)
                        admin_message_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "admin_message", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, admin_message_jfieldId, value);
                    } finally {
                    }
                }
            }

            [Register ("button_separator")]
            public static int ButtonSeparator {
                // "I" is the JNI signature of a Java int, which is why the getter uses
                // GetStaticIntField and the property type is int; a field of another type would
                // need a different signature and a different getter call.
                get {
                    if (button_separator_jfieldId == IntPtr.Zero)
                        button_separator_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "button_separator", "I");
                    return JNIEnv.GetStaticIntField (class_ref, button_separator_jfieldId);
                }
                set {
                    if (button_separator_jfieldId == IntPtr.Zero)
                        button_separator_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "button_separator", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, button_separator_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The cached ID is tied to class_ref and the field name. JNI keeps a field ID valid
            /// while its class stays loaded, so caching it once in a static slot avoids a name
            /// lookup on every access.
            /// </summary>
            [Register ("change")]
            public static int Change {
                get {
                    if (change_jfieldId == IntPtr.Zero)
                        change_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "change", "I");
                    return JNIEnv.GetStaticIntField (class_ref, change_jfieldId);
                }
                set {
                    if (change_jfieldId == IntPtr.Zero)
                        change_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "change", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, change_jfieldId, value);
                    } finally {
                    }
                }
            }

            [Register ("csat_dislike_msg")]
            public static int CsatDislikeMsg {
                get {
                    if (csat_dislike_msg_jfieldId == IntPtr.Zero)
                        csat_dislike_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "csat_dislike_msg", "I");
                    return JNIEnv.GetStaticIntField (class_ref, csat_dislike_msg_jfieldId);
                }
                // Because value is an int, C# overload resolution picks the int form of
                // SetStaticField, which matches the "I" signature used for the lookup.
                set {
                    if (csat_dislike_msg_jfieldId == IntPtr.Zero)
                        csat_dislike_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "csat_dislike_msg", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, csat_dislike_msg_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The getter and the setter each check csat_like_msg_jfieldId before using it, so
            /// neither depends on the other having run first.
            /// </summary>
            [Register ("csat_like_msg")]
            public static int CsatLikeMsg {
                get {
                    if (csat_like_msg_jfieldId == IntPtr.Zero)
                        csat_like_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "csat_like_msg", "I");
                    return JNIEnv.GetStaticIntField (class_ref, csat_like_msg_jfieldId);
                }
                set {
                    if (csat_like_msg_jfieldId == IntPtr.Zero)
                        csat_like_msg_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "csat_like_msg", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, csat_like_msg_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Once the ID is known, each read costs one JNI call; the first read costs two, the
            /// lookup and then the fetch.
            /// </summary>
            [Register ("csat_view_stub")]
            public static int CsatViewStub {
                get {
                    if (csat_view_stub_jfieldId == IntPtr.Zero)
                        csat_view_stub_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "csat_view_stub", "I");
                    return JNIEnv.GetStaticIntField (class_ref, csat_view_stub_jfieldId);
                }
                set {
                    if (csat_view_stub_jfieldId == IntPtr.Zero)
                        csat_view_stub_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "csat_view_stub", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, csat_view_stub_jfieldId, value);
                    } finally {
                    }
                }
            }

            [Register ("divider")]
            public static int Divider {
                get {
                    if (divider_jfieldId == IntPtr.Zero)
                        divider_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "divider", "I");
                    return JNIEnv.GetStaticIntField (class_ref, divider_jfieldId);
                }
                // The setter changes only the Java static, which every reader of the class sees;
                // this class keeps no separate copy that would need updating.
                set {
                    if (divider_jfieldId == IntPtr.Zero)
                        divider_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "divider", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, divider_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The managed name drops the double underscore, so "hs__action_add_conversation"
            /// becomes HsActionAddConversation, while the lookup still uses the Java spelling with
            /// both underscores.
            /// </summary>
            [Register ("hs__action_add_conversation")]
            public static int HsActionAddConversation {
                get {
                    if (hs__action_add_conversation_jfieldId == IntPtr.Zero)
                        hs__action_add_conversation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_add_conversation", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__action_add_conversation_jfieldId);
                }
                set {
                    if (hs__action_add_conversation_jfieldId == IntPtr.Zero)
                        hs__action_add_conversation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_add_conversation", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__action_add_conversation_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Worked case: setting HsActionDone = 5 before any read resolves
            /// hs__action_done_jfieldId in the setter and writes 5 to the Java field. The next get
            /// skips the lookup and returns 5, unless Java code changed the field in between.
            /// </summary>
            [Register ("hs__action_done")]
            public static int HsActionDone {
                get {
                    if (hs__action_done_jfieldId == IntPtr.Zero)
                        hs__action_done_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_done", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__action_done_jfieldId);
                }
                set {
                    if (hs__action_done_jfieldId == IntPtr.Zero)
                        hs__action_done_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_done", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__action_done_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The first access through either accessor pays for the name lookup. If that lookup
            /// throws, the assignment never happens, the slot stays zero, and the next access tries
            /// again.
            /// </summary>
            [Register ("hs__action_faq_helpful")]
            public static int HsActionFaqHelpful {
                get {
                    if (hs__action_faq_helpful_jfieldId == IntPtr.Zero)
                        hs__action_faq_helpful_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_faq_helpful", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__action_faq_helpful_jfieldId);
                }
                set {
                    if (hs__action_faq_helpful_jfieldId == IntPtr.Zero)
                        hs__action_faq_helpful_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_faq_helpful", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__action_faq_helpful_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// This property has its own slot, separate from HsActionFaqHelpful. The two Java names
            /// differ only by the "un" prefix, so each property's field ID variable and lookup
            /// string have to stay paired with each other.
            /// </summary>
            [Register ("hs__action_faq_unhelpful")]
            public static int HsActionFaqUnhelpful {
                get {
                    if (hs__action_faq_unhelpful_jfieldId == IntPtr.Zero)
                        hs__action_faq_unhelpful_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_faq_unhelpful", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__action_faq_unhelpful_jfieldId);
                }
                set {
                    if (hs__action_faq_unhelpful_jfieldId == IntPtr.Zero)
                        hs__action_faq_unhelpful_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_faq_unhelpful", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__action_faq_unhelpful_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The getter returns the raw int stored in Java, with no range check or translation,
            /// so zero or negative values pass through unchanged.
            /// </summary>
            [Register ("hs__action_report_issue")]
            public static int HsActionReportIssue {
                get {
                    if (hs__action_report_issue_jfieldId == IntPtr.Zero)
                        hs__action_report_issue_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_report_issue", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__action_report_issue_jfieldId);
                }
                set {
                    if (hs__action_report_issue_jfieldId == IntPtr.Zero)
                        hs__action_report_issue_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_report_issue", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__action_report_issue_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Because resolution is lazy, touching this property triggers JNI work only for
            /// hs__action_search; the slots of other properties stay zero until those properties
            /// are used.
            /// </summary>
            [Register ("hs__action_search")]
            public static int HsActionSearch {
                get {
                    if (hs__action_search_jfieldId == IntPtr.Zero)
                        hs__action_search_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_search", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__action_search_jfieldId);
                }
                set {
                    if (hs__action_search_jfieldId == IntPtr.Zero)
                        hs__action_search_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__action_search", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__action_search_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// This name is a prefix of the three properties that follow, but each one has its own
            /// lookup string and slot; a lookup on "hs__actionbar_compat" matches only that exact
            /// field name.
            /// </summary>
            [Register ("hs__actionbar_compat")]
            public static int HsActionbarCompat {
                get {
                    if (hs__actionbar_compat_jfieldId == IntPtr.Zero)
                        hs__actionbar_compat_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__actionbar_compat_jfieldId);
                }
                set {
                    if (hs__actionbar_compat_jfieldId == IntPtr.Zero)
                        hs__actionbar_compat_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__actionbar_compat_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Both get and set pass class_ref in as the class, so class_ref must already hold a
            /// valid class handle when either accessor first runs.
            /// </summary>
            [Register ("hs__actionbar_compat_home")]
            public static int HsActionbarCompatHome {
                get {
                    if (hs__actionbar_compat_home_jfieldId == IntPtr.Zero)
                        hs__actionbar_compat_home_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_home", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__actionbar_compat_home_jfieldId);
                }
                set {
                    if (hs__actionbar_compat_home_jfieldId == IntPtr.Zero)
                        hs__actionbar_compat_home_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_home", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__actionbar_compat_home_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The managed name joins the underscore-separated words in Pascal case, while the
            /// lookup string keeps the Java name word for word.
            /// </summary>
            [Register ("hs__actionbar_compat_item_refresh_progress")]
            public static int HsActionbarCompatItemRefreshProgress {
                get {
                    if (hs__actionbar_compat_item_refresh_progress_jfieldId == IntPtr.Zero)
                        hs__actionbar_compat_item_refresh_progress_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_item_refresh_progress", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__actionbar_compat_item_refresh_progress_jfieldId);
                }
                set {
                    if (hs__actionbar_compat_item_refresh_progress_jfieldId == IntPtr.Zero)
                        hs__actionbar_compat_item_refresh_progress_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_item_refresh_progress", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__actionbar_compat_item_refresh_progress_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Each read makes one GetStaticIntField call, so code that reads this property in a
            /// loop makes one JNI call per iteration; copying it into a local avoids that when the
            /// Java value isn't expected to change.
            /// </summary>
            [Register ("hs__actionbar_compat_up")]
            public static int HsActionbarCompatUp {
                get {
                    if (hs__actionbar_compat_up_jfieldId == IntPtr.Zero)
                        hs__actionbar_compat_up_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_up", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__actionbar_compat_up_jfieldId);
                }
                set {
                    if (hs__actionbar_compat_up_jfieldId == IntPtr.Zero)
                        hs__actionbar_compat_up_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_up", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__actionbar_compat_up_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// A set followed by a get returns the written value unless Java code changes the field
            /// in between, since both go through the same cached ID to the same static field.
            /// </summary>
            [Register ("hs__attach_screenshot")]
            public static int HsAttachScreenshot {
                get {
                    if (hs__attach_screenshot_jfieldId == IntPtr.Zero)
                        hs__attach_screenshot_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__attach_screenshot", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__attach_screenshot_jfieldId);
                }
                set {
                    if (hs__attach_screenshot_jfieldId == IntPtr.Zero)
                        hs__attach_screenshot_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__attach_screenshot", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__attach_screenshot_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The lookup and the read are made against the class, not an object, because the field
            /// is static; no Id instance is needed to use this property.
            /// </summary>
            [Register ("hs__confirmation")]
            public static int HsConfirmation {
                get {
                    if (hs__confirmation_jfieldId == IntPtr.Zero)
                        hs__confirmation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__confirmation", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__confirmation_jfieldId);
                }
                set {
                    if (hs__confirmation_jfieldId == IntPtr.Zero)
                        hs__confirmation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__confirmation", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__confirmation_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The camel case inside the Java name "contactUsContainer" is kept as it is in the
            /// lookup string; only the managed name is turned into Pascal case.
            /// </summary>
            [Register ("hs__contactUsContainer")]
            public static int HsContactUsContainer {
                get {
                    if (hs__contactUsContainer_jfieldId == IntPtr.Zero)
                        hs__contactUsContainer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__contactUsContainer", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__contactUsContainer_jfieldId);
                }
                set {
                    if (hs__contactUsContainer_jfieldId == IntPtr.Zero)
                        hs__contactUsContainer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__contactUsContainer", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__contactUsContainer_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The lookup is sensitive to case and underscores, so "contact_us_btn" has to be
            /// written exactly as the Java field is declared, even though its neighbour uses camel
            /// case.
            /// </summary>
            [Register ("hs__contact_us_btn")]
            public static int HsContactUsBtn {
                get {
                    if (hs__contact_us_btn_jfieldId == IntPtr.Zero)
                        hs__contact_us_btn_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__contact_us_btn", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__contact_us_btn_jfieldId);
                }
                set {
                    if (hs__contact_us_btn_jfieldId == IntPtr.Zero)
                        hs__contact_us_btn_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__contact_us_btn", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__contact_us_btn_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The setter takes any int, including zero. Writing zero doesn't reset
            /// hs__conversationDetail_jfieldId, which only records whether the lookup has run.
            /// </summary>
            [Register ("hs__conversationDetail")]
            public static int HsConversationDetail {
                get {
                    if (hs__conversationDetail_jfieldId == IntPtr.Zero)
                        hs__conversationDetail_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__conversationDetail", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__conversationDetail_jfieldId);
                }
                set {
                    if (hs__conversationDetail_jfieldId == IntPtr.Zero)
                        hs__conversationDetail_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__conversationDetail", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__conversationDetail_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The test against IntPtr.Zero works as a "not looked up yet" marker because a JNI
            /// field lookup that succeeds never returns a zero ID.
            /// </summary>
            [Register ("hs__conversation_icon")]
            public static int HsConversationIcon {
                get {
                    if (hs__conversation_icon_jfieldId == IntPtr.Zero)
                        hs__conversation_icon_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__conversation_icon", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__conversation_icon_jfieldId);
                }
                set {
                    if (hs__conversation_icon_jfieldId == IntPtr.Zero)
                        hs__conversation_icon_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__conversation_icon", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__conversation_icon_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The accessors never set hs__customViewContainer_jfieldId back to zero, so after the
            /// first lookup that succeeds, each later access reuses the same ID.
            /// </summary>
            [Register ("hs__customViewContainer")]
            public static int HsCustomViewContainer {
                get {
                    if (hs__customViewContainer_jfieldId == IntPtr.Zero)
                        hs__customViewContainer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__customViewContainer", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__customViewContainer_jfieldId);
                }
                set {
                    if (hs__customViewContainer_jfieldId == IntPtr.Zero)
                        hs__customViewContainer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__customViewContainer", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__customViewContainer_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Despite the name, this returns an int, not a string; the "I" signature means the
            /// Java field is declared as an int.
            /// </summary>
            [Register ("hs__email")]
            public static int HsEmail {
                get {
                    if (hs__email_jfieldId == IntPtr.Zero)
                        hs__email_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__email", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__email_jfieldId);
                }
                set {
                    if (hs__email_jfieldId == IntPtr.Zero)
                        hs__email_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__email", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__email_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Worked case for a read after the getter has already run:
            /// hs__fragment_holder_jfieldId is non-zero, the if is skipped, and the read is a
            /// single GetStaticIntField call against class_ref.
            /// </summary>
            [Register ("hs__fragment_holder")]
            public static int HsFragmentHolder {
                get {
                    if (hs__fragment_holder_jfieldId == IntPtr.Zero)
                        hs__fragment_holder_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__fragment_holder", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__fragment_holder_jfieldId);
                }
                set {
                    if (hs__fragment_holder_jfieldId == IntPtr.Zero)
                        hs__fragment_holder_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__fragment_holder", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__fragment_holder_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// The lookup string is hs__helpful_text, which is distinct from
            /// hs__action_faq_helpful; the two properties share no state, so setting one leaves the
            /// other unchanged.
            /// </summary>
            [Register ("hs__helpful_text")]
            public static int HsHelpfulText {
                get {
                    if (hs__helpful_text_jfieldId == IntPtr.Zero)
                        hs__helpful_text_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__helpful_text", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__helpful_text_jfieldId);
                }
                set {
                    if (hs__helpful_text_jfieldId == IntPtr.Zero)
                        hs__helpful_text_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__helpful_text", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__helpful_text_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Same pattern, bound to hs__telmeriaActivityFooter, whose name is case sensitive in
            /// the lookup.
            /// </summary>
            [Register ("hs__telmeriaActivityFooter")]
            public static int HsTelmeriaActivityFooter {
                get {
                    if (hs__telmeriaActivityFooter_jfieldId == IntPtr.Zero)
                        hs__telmeriaActivityFooter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__telmeriaActivityFooter", "I");
                    return JNIEnv.GetStaticIntField (class_ref, hs__telmeriaActivityFooter_jfieldId);
                }
                // Writes to the Java static hs__telmeriaActivityFooter; as with the other setters,
                // the lookup runs here too if no read has happened yet.
                set {
                    if (hs__telmeriaActivityFooter_jfieldId == IntPtr.Zero)
                        hs__telmeriaActivityFooter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__telmeriaActivityFooter", "I");
                    try {
                        JNIEnv.SetStaticField (class_ref, hs__telmeriaActivityFooter_jfieldId, value);
                    } finally {
                    }
                }
            }
        }
    #endregion
    }
    #endregion
}
