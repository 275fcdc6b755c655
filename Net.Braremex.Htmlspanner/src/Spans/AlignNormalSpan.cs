/*
 * Wraps a Java span class that implements AlignmentSpan and ParagraphStyle, so it can be attached
 * to Android text as a paragraph alignment. Its only member, Alignment, reads the Java
 * getAlignment result and wraps it as a Layout.Alignment. A managed subclass may override
 * Alignment, and n_GetAlignment then lets Java reach that override. The constructor creates the
 * Java object for this class, or, for a subclass, for the Java type that corresponds to the
 * managed one.
 */
using System;
using Android.Runtime;
using Android.Text.Style;
using Java.Interop;
using Java.Lang;
namespace Net.Braremex.Htmlspanner.Spans
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignNormalSpan']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/spans/AlignNormalSpan", DoNotGenerateAcw=true)]
	public partial class AlignNormalSpan : global::Java.Lang.Object, global::Android.Text.Style.IAlignmentSpan, global::Android.Text.Style.IParagraphStyle
	{

		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass runs only while java_class_handle is IntPtr.Zero and stores what it
				// finds, so later reads reuse it.
				return JNIEnv.FindClass ("net/braremex/htmlspanner/spans/AlignNormalSpan", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AlignNormalSpan); }
		}

		protected AlignNormalSpan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignNormalSpan']/constructor[@name='AlignNormalSpan' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public AlignNormalSpan () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already-set handle means the Java object exists, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass gets its Java object from the type that matches GetType(); allocation
				// and constructor run are split so the handle is set before the Java constructor
				// executes.
				if (GetType () != typeof (AlignNormalSpan)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The no-argument constructor ID is found once and shared by every later instance.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getAlignment;
#pragma warning disable 0169
		static Delegate GetGetAlignmentHandler ()
		{
			if (cb_getAlignment == null)
				cb_getAlignment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAlignment);
			return cb_getAlignment;
		}

		static IntPtr n_GetAlignment (IntPtr jnienv, IntPtr native__this)
		{
			// The Java this is mapped back to its managed peer, so an override in a managed
			// subclass is what answers Java's getAlignment call.
			global::Net.Braremex.Htmlspanner.Spans.AlignNormalSpan __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Spans.AlignNormalSpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Alignment value becomes a new local reference returned to the Java
			// caller.
			return JNIEnv.ToLocalJniHandle (__this.Alignment);
		}
#pragma warning restore 0169

		static IntPtr id_getAlignment;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignNormalSpan']/method[@name='getAlignment' and count(parameter)=0]"
		public virtual global::Android.Text.Layout.Alignment Alignment {
			[Register ("getAlignment", "()Landroid/text/Layout$Alignment;", "GetGetAlignmentHandler")]
			get {
				// Looked up once and stored statically, because class_ref always names this span's
				// Java class.
				if (id_getAlignment == IntPtr.Zero)
					id_getAlignment = JNIEnv.GetMethodID (class_ref, "getAlignment", "()Landroid/text/Layout$Alignment;");
				try {
					// For this exact type the call is virtual. For a subclass it targets the Java
					// implementation non-virtually, so an override that reads base.Alignment does
					// not dispatch back into itself. That branch looks up the ID from
					// ThresholdClass on each call instead of using id_getAlignment.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Text.Layout.Alignment> (JNIEnv.CallObjectMethod  (Handle, id_getAlignment), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Text.Layout.Alignment> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAlignment", "()Landroid/text/Layout$Alignment;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
