/*
 * Binds the Java class FontHandler and adds a public parameterless constructor that creates the
 * Java object. For a C# subclass, that constructor creates the Java counterpart of the runtime
 * type rather than FontHandler itself. The protected constructor instead wraps an object that
 * already exists.
 */
using System;

using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='FontHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/FontHandler", DoNotGenerateAcw=true)]
	public class FontHandler : global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/FontHandler", ref java_class_handle);
			}
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='FontHandler']/constructor[@name='FontHandler' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FontHandler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java created the object first and this wrapper is being
			// attached to it. In that case no second Java instance is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass needs a Java object of its own runtime type so that Java calls
				// reach its overrides. That object is created through the "()V" signature instead
				// of the cached FontHandler constructor.
				if (((object) this).GetType () != typeof (FontHandler)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
					return;
				}

				// The constructor method ID is resolved on first use and reused afterwards.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Used when an existing Java FontHandler is wrapped rather than created.
		/// </summary>
		protected FontHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FontHandler); }
		}
	}
}
