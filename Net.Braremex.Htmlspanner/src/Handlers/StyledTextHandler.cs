/*
 * Managed peer of the Java StyledTextHandler class, which derives from TagNodeHandler. The peer
 * can wrap an existing Java reference, or the parameterless constructor can create a new Java
 * object through JNI.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers {

	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='StyledTextHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/StyledTextHandler", DoNotGenerateAcw=true)]
	public partial class StyledTextHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler {

		/// <summary>
		/// The new modifier hides the base class's fields, so this class caches its own class
		/// handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/StyledTextHandler", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StyledTextHandler); }
		}

		protected StyledTextHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='StyledTextHandler']/constructor[@name='StyledTextHandler' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public StyledTextHandler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle has already been assigned, the Java object exists and nothing more is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass builds its Java object from its own type, so its overrides can be
			// reached from Java.
			if (GetType () != typeof (StyledTextHandler)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor's method id is looked up once and kept in the static id_ctor for
			// later instances.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
	}
}
