/*
 * Gives C# access to a Java text utility class: it finds the Java class once and can either wrap
 * an existing Java instance or create a new one.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner {

	[global::Android.Runtime.Register ("net/braremex/htmlspanner/TextUtil", DoNotGenerateAcw=true)]
	public class TextUtil : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static IntPtr id_replaceHtmlEntities_Ljava_lang_String_Z;

		protected TextUtil (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The first branch creates a Java object of a C# subclass's own registered type. The other
		/// path looks up the no-argument Java constructor once, caches it in id_ctor, and uses it.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public TextUtil ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The constructor returns early if a Java object is already attached, so no second
			// instance is created.
			if (Handle != IntPtr.Zero)
				return;

			JValue[] noArgs = new JValue [0];
			if (GetType () != typeof (TextUtil)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", noArgs), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", noArgs);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, noArgs), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, noArgs);
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/TextUtil", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TextUtil); }
		}
	}
}
