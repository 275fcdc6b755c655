/*
 * Wraps a second Java span class that also implements AlignmentSpan and ParagraphStyle, exposing
 * its alignment to managed code. Alignment calls the Java getAlignment and wraps the result as a
 * Layout.Alignment. The cached handler and n_GetAlignment route a Java call to a managed override
 * when one exists. The constructor creates the matching Java object unless a handle is already
 * present.
 */
using System;
using Android.Runtime;
using Android.Text.Style;
using Java.Interop;
using Java.Lang;
namespace Net.Braremex.Htmlspanner.Spans
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignOppositeSpan']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/spans/AlignOppositeSpan", DoNotGenerateAcw=true)]
	public partial class AlignOppositeSpan : global::Java.Lang.Object, global::Android.Text.Style.IAlignmentSpan, global::Android.Text.Style.IParagraphStyle
	{

		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The ref overload searches for the class only while java_class_handle is still
				// IntPtr.Zero and caches the handle it finds.
				return JNIEnv.FindClass ("net/braremex/htmlspanner/spans/AlignOppositeSpan", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AlignOppositeSpan); }
		}

		/// <summary>
		/// Used to wrap a Java reference that already exists; transfer decides whether this wrapper
		/// takes ownership of it.
		/// </summary>
		protected AlignOppositeSpan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignOppositeSpan']/constructor[@name='AlignOppositeSpan' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public AlignOppositeSpan () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java object exists for this wrapper, so construction
			// stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is made from the type that corresponds
				// to GetType(). StartCreateInstance attaches the handle before
				// FinishCreateInstance runs the "()V" constructor.
				if (GetType () != typeof (AlignOppositeSpan)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// For AlignOppositeSpan itself, the constructor ID is resolved once into the
				// static field and reused.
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
			// The Java receiver is mapped back to its managed peer, borrowing the reference with
			// DoNotTransfer, so a subclass override supplies the answer.
			global::Net.Braremex.Htmlspanner.Spans.AlignOppositeSpan __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Spans.AlignOppositeSpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned Layout.Alignment is converted into a fresh local reference for the Java
			// caller.
			return JNIEnv.ToLocalJniHandle (__this.Alignment);
		}
#pragma warning restore 0169

		static IntPtr id_getAlignment;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignOppositeSpan']/method[@name='getAlignment' and count(parameter)=0]"
		public virtual global::Android.Text.Layout.Alignment Alignment {
			[Register ("getAlignment", "()Landroid/text/Layout$Alignment;", "GetGetAlignmentHandler")]
			get {
				// Resolved on first read and kept in a static field, since class_ref always names
				// the same Java class.
				if (id_getAlignment == IntPtr.Zero)
					id_getAlignment = JNIEnv.GetMethodID (class_ref, "getAlignment", "()Landroid/text/Layout$Alignment;");
				try {
					// A subclass reaches the Java implementation through a non-virtual call, so
					// base.Alignment inside an override does not come back to the override. That
					// path resolves the method ID from ThresholdClass on each call rather than
					// reading id_getAlignment.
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
