/*
 * Exposes the Java class com/telmeria/D and its nested classes D$attr and D$dimen to managed code
 * through JNI, so C# can create instances and read or write their static int fields. Each of the
 * three managed classes finds its Java class lazily through class_ref and caches the handle in
 * java_class_handle. Every later JNI call in that class uses that handle. Property accessors look
 * up a JNI field ID on first use, keep it in a static field, and then call GetStaticIntField or
 * SetStaticField against the class handle. The public constructors either keep a handle the base
 * already attached or create a new Java object through the no-argument constructor.
 */
using System;
using Android.Runtime;

namespace Com.Telmeria
{
	[global::Android.Runtime.Register ("com/telmeria/D", DoNotGenerateAcw=true)]
	public sealed partial class D : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class handle for com/telmeria/D. It starts as IntPtr.Zero and is filled
		/// through the ref argument in class_ref, so later reads reuse it instead of looking the
		/// class up again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass receives the handle by reference, so the first call stores the found
				// class there and later calls get that stored handle back. The constructor lookup
				// for D depends on this value.
				return JNIEnv.FindClass ("com/telmeria/D", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this binding level stands for. It
		/// returns class_ref, so the first read may trigger the class lookup.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, pairing the managed type D with com/telmeria/D.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (D); }
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It stays IntPtr.Zero until the first
		/// construction that reaches the lookup, then is reused by every later construction.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Wraps a Java reference that already exists instead of creating one. transfer tells the
		/// base whether this instance takes ownership of the reference (TransferLocalRef) or leaves
		/// it with the caller (DoNotTransfer).
		/// </summary>
		internal D (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Registers this constructor against the Java signature "()V", tying it to the no-argument
		/// &lt;init&gt;.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe D () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle right after the base constructor means a Java object is already
			// attached to this instance, so the constructor stops here and creates no second Java
			// object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// When the runtime type is not exactly D, the Java object is created from that
				// runtime type with the "()V" signature, so the Java side gets the class that
				// matches the managed type rather than plain com/telmeria/D.
				if (GetType () != typeof (D)) {
					// SetHandle takes ownership of the local reference returned by
					// StartCreateInstance. It has to run before FinishCreateInstance, because that
					// call reads Handle to find the object it completes.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The IntPtr.Zero check makes GetMethodID run only on the first construction;
				// later ones reuse the cached ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object and returns a local reference.
				// SetHandle with TransferLocalRef hands that reference to this instance, and
				// FinishCreateInstance then runs <init> on Handle using the same class and
				// constructor ID.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Binding for the nested Java class D$attr. It exposes Java static int fields as static
		/// properties and can also create D$attr instances through its own constructors.
		/// </summary>
		[global::Android.Runtime.Register ("com/telmeria/D$attr", DoNotGenerateAcw=true)]
		public sealed class Attr : global::Java.Lang.Object {
			/// <summary>
			/// Each static from here through the last jfieldId caches the JNI field ID for the
			/// D$attr field of the matching name. IntPtr.Zero means the ID has not been looked up
			/// yet, and the getter and setter of the matching property share the same slot.
			/// </summary>
			static IntPtr hs__acceptButtonIconColor_jfieldId;
			static IntPtr hs__actionButtonIconColor_jfieldId;
			static IntPtr hs__actionButtonNotificationIconColor_jfieldId;
			static IntPtr hs__actionbarCompatItemBaseStyle_jfieldId;
			static IntPtr hs__actionbarCompatProgressIndicatorStyle_jfieldId;
			static IntPtr hs__actionbarCompatTitleStyle_jfieldId;
			static IntPtr hs__adminChatBubbleColor_jfieldId;
			static IntPtr hs__attachScreenshotButtonIconColor_jfieldId;
			static IntPtr hs__buttonCompoundDrawableIconColor_jfieldId;
			static IntPtr hs__contentSeparatorColor_jfieldId;
			static IntPtr hs__downloadAttachmentButtonIconColor_jfieldId;
			static IntPtr hs__faqsPagerTabStripIndicatorColor_jfieldId;
			static IntPtr hs__launchAttachmentButtonIconColor_jfieldId;
			static IntPtr hs__rejectButtonIconColor_jfieldId;
			static IntPtr hs__reviewButtonIconColor_jfieldId;
			static IntPtr hs__searchHighlightColor_jfieldId;
			static IntPtr hs__sendMessageButtonActiveIconColor_jfieldId;
			static IntPtr hs__sendMessageButtonIconColor_jfieldId;
			static IntPtr hs__userChatBubbleColor_jfieldId;

			/// <summary>
			/// Class handle for D$attr, kept apart from D.java_class_handle because it refers to a
			/// different Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The nested class is addressed with its binary name "com/telmeria/D$attr",
					// the form JNI expects for an inner class.
					return JNIEnv.FindClass ("com/telmeria/D$attr", ref java_class_handle);
				}
			}

			/// <summary>
			/// Makes the base treat D$attr, not the outer D, as the Java class at this binding
			/// level.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (D.Attr); }
			}

			/// <summary>
			/// Maps this property to the Java static field hs__acceptButtonIconColor. Every other
			/// property in Attr and Dimen follows the same get and set pattern with its own field
			/// name and ID slot.
			/// </summary>
			[Register ("hs__acceptButtonIconColor")]
			public static int HsAcceptButtonIconColor {
				get {
					// On first access the field ID is resolved with JNI type signature "I",
					// meaning a Java int. Example: the first read finds the slot at IntPtr.Zero,
					// calls GetStaticFieldID and stores the result; a second read skips straight
					// to GetStaticIntField.
					if (hs__acceptButtonIconColor_jfieldId == IntPtr.Zero)
						hs__acceptButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__acceptButtonIconColor", "I");
					// Reads the live value from the Java class on each call rather than a managed
					// copy, so a change made on the Java side shows up on the next read.
					return JNIEnv.GetStaticIntField (class_ref, hs__acceptButtonIconColor_jfieldId);
				}
				// The setter repeats the ID lookup so a write works even if the property was never
				// read first.
				set {
					if (hs__acceptButtonIconColor_jfieldId == IntPtr.Zero)
						hs__acceptButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__acceptButtonIconColor", "I");
					try {
						// Writes straight into the Java static field, so Java code reading D$attr
						// afterwards sees the new value.
						JNIEnv.SetStaticField (class_ref, hs__acceptButtonIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__actionButtonIconColor")]
			public static int HsActionButtonIconColor {
				get {
					if (hs__actionButtonIconColor_jfieldId == IntPtr.Zero)
						hs__actionButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionButtonIconColor", "I");
					// This property has its own ID slot, so resolving it leaves every other
					// property's slot untouched until that property is used.
					return JNIEnv.GetStaticIntField (class_ref, hs__actionButtonIconColor_jfieldId);
				}
				set {
					if (hs__actionButtonIconColor_jfieldId == IntPtr.Zero)
						hs__actionButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionButtonIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__actionButtonIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__actionButtonNotificationIconColor")]
			public static int HsActionButtonNotificationIconColor {
				get {
					if (hs__actionButtonNotificationIconColor_jfieldId == IntPtr.Zero)
						hs__actionButtonNotificationIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionButtonNotificationIconColor", "I");
					// Returns the Java int unchanged; no conversion or range check is applied on
					// the managed side.
					return JNIEnv.GetStaticIntField (class_ref, hs__actionButtonNotificationIconColor_jfieldId);
				}
				set {
					if (hs__actionButtonNotificationIconColor_jfieldId == IntPtr.Zero)
						hs__actionButtonNotificationIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionButtonNotificationIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__actionButtonNotificationIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__actionbarCompatItemBaseStyle")]
			public static int HsActionbarCompatItemBaseStyle {
				get {
					if (hs__actionbarCompatItemBaseStyle_jfieldId == IntPtr.Zero)
						hs__actionbarCompatItemBaseStyle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbarCompatItemBaseStyle", "I");
					// As with the other getters, an ID cached once is reused for every later read
					// and write of this field.
					return JNIEnv.GetStaticIntField (class_ref, hs__actionbarCompatItemBaseStyle_jfieldId);
				}
				set {
					if (hs__actionbarCompatItemBaseStyle_jfieldId == IntPtr.Zero)
						hs__actionbarCompatItemBaseStyle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbarCompatItemBaseStyle", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__actionbarCompatItemBaseStyle_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__actionbarCompatProgressIndicatorStyle")]
			public static int HsActionbarCompatProgressIndicatorStyle {
				get {
					if (hs__actionbarCompatProgressIndicatorStyle_jfieldId == IntPtr.Zero)
						hs__actionbarCompatProgressIndicatorStyle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbarCompatProgressIndicatorStyle", "I");
					// Each call crosses into JNI, so callers reading a value often may want to
					// keep their own copy, accepting that it will not follow later Java-side
					// changes.
					return JNIEnv.GetStaticIntField (class_ref, hs__actionbarCompatProgressIndicatorStyle_jfieldId);
				}
				set {
					if (hs__actionbarCompatProgressIndicatorStyle_jfieldId == IntPtr.Zero)
						hs__actionbarCompatProgressIndicatorStyle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbarCompatProgressIndicatorStyle", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__actionbarCompatProgressIndicatorStyle_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__actionbarCompatTitleStyle")]
			public static int HsActionbarCompatTitleStyle {
				get {
					if (hs__actionbarCompatTitleStyle_jfieldId == IntPtr.Zero)
						hs__actionbarCompatTitleStyle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbarCompatTitleStyle", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__actionbarCompatTitleStyle_jfieldId);
				}
				set {
					if (hs__actionbarCompatTitleStyle_jfieldId == IntPtr.Zero)
						hs__actionbarCompatTitleStyle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbarCompatTitleStyle", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__actionbarCompatTitleStyle_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__adminChatBubbleColor")]
			public static int HsAdminChatBubbleColor {
				get {
					if (hs__adminChatBubbleColor_jfieldId == IntPtr.Zero)
						hs__adminChatBubbleColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__adminChatBubbleColor", "I");
					// The int comes back exactly as stored in the Java field; any meaning of the
					// number is defined on the Java side.
					return JNIEnv.GetStaticIntField (class_ref, hs__adminChatBubbleColor_jfieldId);
				}
				set {
					if (hs__adminChatBubbleColor_jfieldId == IntPtr.Zero)
						hs__adminChatBubbleColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__adminChatBubbleColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__adminChatBubbleColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__attachScreenshotButtonIconColor")]
			public static int HsAttachScreenshotButtonIconColor {
				get {
					if (hs__attachScreenshotButtonIconColor_jfieldId == IntPtr.Zero)
						hs__attachScreenshotButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__attachScreenshotButtonIconColor", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__attachScreenshotButtonIconColor_jfieldId);
				}
				set {
					if (hs__attachScreenshotButtonIconColor_jfieldId == IntPtr.Zero)
						hs__attachScreenshotButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__attachScreenshotButtonIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__attachScreenshotButtonIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__buttonCompoundDrawableIconColor")]
			public static int HsButtonCompoundDrawableIconColor {
				get {
					if (hs__buttonCompoundDrawableIconColor_jfieldId == IntPtr.Zero)
						hs__buttonCompoundDrawableIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__buttonCompoundDrawableIconColor", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__buttonCompoundDrawableIconColor_jfieldId);
				}
				set {
					if (hs__buttonCompoundDrawableIconColor_jfieldId == IntPtr.Zero)
						hs__buttonCompoundDrawableIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__buttonCompoundDrawableIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__buttonCompoundDrawableIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__contentSeparatorColor")]
			public static int HsContentSeparatorColor {
				get {
					if (hs__contentSeparatorColor_jfieldId == IntPtr.Zero)
						hs__contentSeparatorColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__contentSeparatorColor", "I");
					// Reads use class_ref, which also resolves the D$attr class handle if no
					// earlier call has done so.
					return JNIEnv.GetStaticIntField (class_ref, hs__contentSeparatorColor_jfieldId);
				}
				set {
					if (hs__contentSeparatorColor_jfieldId == IntPtr.Zero)
						hs__contentSeparatorColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__contentSeparatorColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__contentSeparatorColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__downloadAttachmentButtonIconColor")]
			public static int HsDownloadAttachmentButtonIconColor {
				get {
					if (hs__downloadAttachmentButtonIconColor_jfieldId == IntPtr.Zero)
						hs__downloadAttachmentButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__downloadAttachmentButtonIconColor", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__downloadAttachmentButtonIconColor_jfieldId);
				}
				set {
					if (hs__downloadAttachmentButtonIconColor_jfieldId == IntPtr.Zero)
						hs__downloadAttachmentButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__downloadAttachmentButtonIconColor", "I");
					try {
						// The write goes through the ID cached in
						// hs__downloadAttachmentButtonIconColor_jfieldId, shared with the getter
						// above.
						JNIEnv.SetStaticField (class_ref, hs__downloadAttachmentButtonIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__faqsPagerTabStripIndicatorColor")]
			public static int HsFaqsPagerTabStripIndicatorColor {
				get {
					if (hs__faqsPagerTabStripIndicatorColor_jfieldId == IntPtr.Zero)
						hs__faqsPagerTabStripIndicatorColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__faqsPagerTabStripIndicatorColor", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__faqsPagerTabStripIndicatorColor_jfieldId);
				}
				set {
					if (hs__faqsPagerTabStripIndicatorColor_jfieldId == IntPtr.Zero)
						hs__faqsPagerTabStripIndicatorColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__faqsPagerTabStripIndicatorColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__faqsPagerTabStripIndicatorColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__launchAttachmentButtonIconColor")]
			public static int HsLaunchAttachmentButtonIconColor {
				get {
					if (hs__launchAttachmentButtonIconColor_jfieldId == IntPtr.Zero)
						hs__launchAttachmentButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__launchAttachmentButtonIconColor", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__launchAttachmentButtonIconColor_jfieldId);
				}
				set {
					if (hs__launchAttachmentButtonIconColor_jfieldId == IntPtr.Zero)
						hs__launchAttachmentButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__launchAttachmentButtonIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__launchAttachmentButtonIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__rejectButtonIconColor")]
			public static int HsRejectButtonIconColor {
				get {
					if (hs__rejectButtonIconColor_jfieldId == IntPtr.Zero)
						hs__rejectButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__rejectButtonIconColor", "I");
					// Same lazy lookup as the other properties: a Zero slot means GetStaticFieldID
					// has not yet run for hs__rejectButtonIconColor.
					return JNIEnv.GetStaticIntField (class_ref, hs__rejectButtonIconColor_jfieldId);
				}
				set {
					if (hs__rejectButtonIconColor_jfieldId == IntPtr.Zero)
						hs__rejectButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__rejectButtonIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__rejectButtonIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__reviewButtonIconColor")]
			public static int HsReviewButtonIconColor {
				get {
					if (hs__reviewButtonIconColor_jfieldId == IntPtr.Zero)
						hs__reviewButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__reviewButtonIconColor", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__reviewButtonIconColor_jfieldId);
				}
				set {
					if (hs__reviewButtonIconColor_jfieldId == IntPtr.Zero)
						hs__reviewButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__reviewButtonIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__reviewButtonIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__searchHighlightColor")]
			public static int HsSearchHighlightColor {
				get {
					if (hs__searchHighlightColor_jfieldId == IntPtr.Zero)
						hs__searchHighlightColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__searchHighlightColor", "I");
					// Reads the current value of hs__searchHighlightColor from D$attr on every
					// call.
					return JNIEnv.GetStaticIntField (class_ref, hs__searchHighlightColor_jfieldId);
				}
				set {
					if (hs__searchHighlightColor_jfieldId == IntPtr.Zero)
						hs__searchHighlightColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__searchHighlightColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__searchHighlightColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__sendMessageButtonActiveIconColor")]
			public static int HsSendMessageButtonActiveIconColor {
				get {
					if (hs__sendMessageButtonActiveIconColor_jfieldId == IntPtr.Zero)
						hs__sendMessageButtonActiveIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sendMessageButtonActiveIconColor", "I");
					return JNIEnv.GetStaticIntField (class_ref, hs__sendMessageButtonActiveIconColor_jfieldId);
				}
				set {
					if (hs__sendMessageButtonActiveIconColor_jfieldId == IntPtr.Zero)
						hs__sendMessageButtonActiveIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sendMessageButtonActiveIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__sendMessageButtonActiveIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__sendMessageButtonIconColor")]
			public static int HsSendMessageButtonIconColor {
				get {
					if (hs__sendMessageButtonIconColor_jfieldId == IntPtr.Zero)
						hs__sendMessageButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sendMessageButtonIconColor", "I");
					// The getter and setter for hs__sendMessageButtonIconColor share one ID slot,
					// separate from the slot of the Active variant above.
					return JNIEnv.GetStaticIntField (class_ref, hs__sendMessageButtonIconColor_jfieldId);
				}
				set {
					if (hs__sendMessageButtonIconColor_jfieldId == IntPtr.Zero)
						hs__sendMessageButtonIconColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__sendMessageButtonIconColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__sendMessageButtonIconColor_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__userChatBubbleColor")]
			public static int HsUserChatBubbleColor {
				get {
					if (hs__userChatBubbleColor_jfieldId == IntPtr.Zero)
						hs__userChatBubbleColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__userChatBubbleColor", "I");
					// Last Attr property; like the rest, it needs class_ref to resolve to D$attr
					// before the field ID can be found.
					return JNIEnv.GetStaticIntField (class_ref, hs__userChatBubbleColor_jfieldId);
				}
				set {
					if (hs__userChatBubbleColor_jfieldId == IntPtr.Zero)
						hs__userChatBubbleColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__userChatBubbleColor", "I");
					try {
						JNIEnv.SetStaticField (class_ref, hs__userChatBubbleColor_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Constructor ID for the no-argument &lt;init&gt; of D$attr. It is kept apart from
			/// D.id_ctor because a JNI method ID belongs to the class it was looked up on.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Wraps an existing D$attr reference; ownership follows transfer, as in the outer
			/// class.
			/// </summary>
			internal Attr (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			[Register (".ctor", "()V", "")]
			public unsafe Attr () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Stops when the base constructor has already attached a Java object, so no second
				// D$attr instance is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (D.Attr)) {
						// SetHandle must come before FinishCreateInstance, which reads Handle to
						// finish the object.
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// The method ID for D$attr's constructor is resolved only on the first
					// construction that reaches this point.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Allocates a D$attr object, transfers its local reference to this instance,
					// then runs <init> on it.
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}
		}

		/// <summary>
		/// Binding for the nested Java class D$dimen, which exposes two static int fields with the
		/// same lazy field-ID pattern used in Attr.
		/// </summary>
		[global::Android.Runtime.Register ("com/telmeria/D$dimen", DoNotGenerateAcw=true)]
		public sealed class Dimen : global::Java.Lang.Object {
			/// <summary>
			/// Cached field ID for hs__actionbar_compat_button_width; it stays IntPtr.Zero until
			/// the matching property is first read or written.
			/// </summary>
			static IntPtr hs__actionbar_compat_button_width_jfieldId;
			static IntPtr hs__actionbar_compat_height_jfieldId;

			/// <summary>
			/// Class handle for D$dimen, separate from the handles of D and D$attr.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The first call finds com/telmeria/D$dimen and stores the handle through the
					// ref argument for reuse.
					return JNIEnv.FindClass ("com/telmeria/D$dimen", ref java_class_handle);
				}
			}

			/// <summary>
			/// Names D$dimen as the Java class for this binding level.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (D.Dimen); }
			}

			/// <summary>
			/// Maps to the Java static int field hs__actionbar_compat_button_width. The value is
			/// returned exactly as the Java field holds it.
			/// </summary>
			[Register ("hs__actionbar_compat_button_width")]
			public static int HsActionbarCompatButtonWidth {
				get {
					if (hs__actionbar_compat_button_width_jfieldId == IntPtr.Zero)
						hs__actionbar_compat_button_width_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_button_width", "I");
					// Reads the live Java value on each call after the ID has been cached.
					return JNIEnv.GetStaticIntField (class_ref, hs__actionbar_compat_button_width_jfieldId);
				}
				set {
					if (hs__actionbar_compat_button_width_jfieldId == IntPtr.Zero)
						hs__actionbar_compat_button_width_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_button_width", "I");
					try {
						// Writes into the Java static field, so later Java reads of D$dimen see
						// this value.
						JNIEnv.SetStaticField (class_ref, hs__actionbar_compat_button_width_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("hs__actionbar_compat_height")]
			public static int HsActionbarCompatHeight {
				get {
					if (hs__actionbar_compat_height_jfieldId == IntPtr.Zero)
						hs__actionbar_compat_height_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_height", "I");
					// Independent of the width property: its own slot,
					// hs__actionbar_compat_height_jfieldId, is resolved on first use.
					return JNIEnv.GetStaticIntField (class_ref, hs__actionbar_compat_height_jfieldId);
				}
				set {
					if (hs__actionbar_compat_height_jfieldId == IntPtr.Zero)
						hs__actionbar_compat_height_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "hs__actionbar_compat_height", "I");
					try {
						// Setting the height affects only this field, not the width field that
						// sits beside it.
						JNIEnv.SetStaticField (class_ref, hs__actionbar_compat_height_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Constructor ID for D$dimen's no-argument &lt;init&gt;, resolved once and then
			/// reused.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Wraps an existing D$dimen reference, with ownership decided by transfer.
			/// </summary>
			internal Dimen (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			[Register (".ctor", "()V", "")]
			public unsafe Dimen () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when a Java object is already attached, as in D and Attr.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (D.Dimen)) {
						// SetHandle takes the local reference before FinishCreateInstance reads
						// Handle.
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Only the first construction that reaches this point pays for the GetMethodID
					// lookup.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Allocates the D$dimen object and adopts its local reference; the next line
					// runs <init> on it through the cached constructor ID.
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}
		}
	}
}
