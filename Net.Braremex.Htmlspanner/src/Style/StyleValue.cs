/*
 * Wraps the Java class net.braremex.htmlspanner.style.StyleValue, which yields a float, an int and
 * a Unit, together with its nested Java enum Unit and the constants PERCENTAGE, PX and EM. Each
 * getter caches its JNI method ID in a static field on first use. It then calls Java virtually for
 * an exact StyleValue, or non-virtually against StyleValue when the object is a managed subclass.
 * The n_ methods and their Get...Handler methods carry calls the other way, from Java into managed
 * overrides. Object results arrive as JNI local references that the returned wrapper takes over.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Net.Braremex.Htmlspanner.Style {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/StyleValue", DoNotGenerateAcw=true)]
	public class StyleValue : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		/// <summary>
		/// The Java class is looked up once and held in java_class_handle; every method and field
		/// lookup below resolves against it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/style/StyleValue", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each getter compares GetType() with this type, so only an object that is exactly
		/// StyleValue takes the plain virtual call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (StyleValue); }
		}

		static IntPtr id_ctor_FLnet_braremex_htmlspanner_style_StyleValue_Unit_;

		/// <summary>
		/// The runtime uses this to wrap an existing Java StyleValue; transfer decides whether the
		/// wrapper owns the reference it is given.
		/// </summary>
		protected StyleValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_I;

		static Delegate cb_getFloatValue;
#pragma warning disable 0169
		/// <summary>
		/// The FloatValue getter's Register attribute names this method; it creates the delegate
		/// Java calls on the first request and reuses it after that.
		/// </summary>
		static Delegate GetGetFloatValueHandler ()
		{
			if (cb_getFloatValue == null)
				cb_getFloatValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFloatValue);
			return cb_getFloatValue;
		}

		/// <summary>
		/// Java reaches this when a managed subclass overrides FloatValue; the peer is found
		/// without taking ownership of the handle, and the managed property's value is returned.
		/// </summary>
		static float n_GetFloatValue (IntPtr jnienv, IntPtr native__this)
		{
			StyleValue __this = global::Java.Lang.Object.GetObject<StyleValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FloatValue;
		}
#pragma warning restore 0169

		static IntPtr id_getFloatValue;
		public virtual unsafe float FloatValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue']/method[@name='getFloatValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFloatValue", "()F", "GetGetFloatValueHandler")]
			get {
				if (id_getFloatValue == IntPtr.Zero)
					id_getFloatValue = JNIEnv.GetMethodID (class_ref, "getFloatValue", "()F");
				try {
					// For a managed subclass, a virtual call would route through its Java callable
					// wrapper back into the managed override. The non-virtual call pins it to
					// StyleValue's own getFloatValue, so an override that reads base.FloatValue
					// gets the Java result. The method ID for this branch is looked up again on
					// every call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod (Handle, id_getFloatValue);
					else
						return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFloatValue", "()F"));
				} finally {
				}
			}
		}

		static Delegate cb_getIntValue;
#pragma warning disable 0169
		static Delegate GetGetIntValueHandler ()
		{
			if (cb_getIntValue == null)
				cb_getIntValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetIntValue);
			return cb_getIntValue;
		}

		static int n_GetIntValue (IntPtr jnienv, IntPtr native__this)
		{
			StyleValue __this = global::Java.Lang.Object.GetObject<StyleValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IntValue;
		}
#pragma warning restore 0169

		static IntPtr id_getIntValue;
		public virtual unsafe int IntValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue']/method[@name='getIntValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getIntValue", "()I", "GetGetIntValueHandler")]
			get {
				if (id_getIntValue == IntPtr.Zero)
					id_getIntValue = JNIEnv.GetMethodID (class_ref, "getIntValue", "()I");
				try {
					// This uses the same rule as FloatValue: a virtual call for an exact
					// StyleValue, and a non-virtual call against ThresholdClass for a managed
					// subclass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getIntValue);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIntValue", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_getUnit;
#pragma warning disable 0169
		static Delegate GetGetUnitHandler ()
		{
			if (cb_getUnit == null)
				cb_getUnit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUnit);
			return cb_getUnit;
		}

		static IntPtr n_GetUnit (IntPtr jnienv, IntPtr native__this)
		{
			StyleValue __this = global::Java.Lang.Object.GetObject<StyleValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Unit goes back to Java as a new local reference, which the JNI caller
			// then owns.
			return JNIEnv.ToLocalJniHandle (__this.GetUnit ());
		}
#pragma warning restore 0169

		static IntPtr id_getUnit;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue']/method[@name='getUnit' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getUnit", "()Lnet/braremex/htmlspanner/style/StyleValue$Unit;", "GetGetUnitHandler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit GetUnit ()
		{
			if (id_getUnit == IntPtr.Zero)
				id_getUnit = JNIEnv.GetMethodID (class_ref, "getUnit", "()Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
			try {
				// CallObjectMethod returns a local reference; TransferLocalRef gives it to the
				// Unit wrapper so that the wrapper releases it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (JNIEnv.CallObjectMethod  (Handle, id_getUnit), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUnit", "()Lnet/braremex/htmlspanner/style/StyleValue$Unit;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_parse_Ljava_lang_String_;

		// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']"
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/StyleValue$Unit", DoNotGenerateAcw=true)]
		public sealed class Unit : global::Java.Lang.Enum {
			/// <summary>
			/// The $ in the JNI name marks Unit as a class nested inside StyleValue on the Java
			/// side.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/style/StyleValue$Unit", ref java_class_handle);
				}
			}

			static IntPtr PERCENTAGE_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']/field[@name='PERCENTAGE']"
			[global::Android.Runtime.Register ("PERCENTAGE")]
			public static global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit Percentage {
				get {
					// Only the field ID is cached; the static field is read through JNI again on
					// each access, and its local reference is handed to the wrapper.
					if (PERCENTAGE_jfieldId == IntPtr.Zero)
						PERCENTAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PERCENTAGE", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PERCENTAGE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr PX_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']/field[@name='PX']"
			[global::Android.Runtime.Register ("PX")]
			public static global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit Px {
				get {
					// The PX constant is read the same way as Percentage: a cached field ID, with
					// a fresh read each time.
					if (PX_jfieldId == IntPtr.Zero)
						PX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PX", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PX_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr EM_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']/field[@name='EM']"
			[global::Android.Runtime.Register ("EM")]
			public static global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit Em {
				get {
					// The EM constant follows that pattern too, with the field ID resolved once
					// against the Unit class.
					if (EM_jfieldId == IntPtr.Zero)
						EM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EM", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EM_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Because this is internal, code outside this assembly cannot create Unit wrappers;
			/// they come from the constants above, GetUnit or Values.
			/// </summary>
			internal Unit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override global::System.Type ThresholdType {
				get { return typeof (StyleValue.Unit); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			static IntPtr id_valueOf_Ljava_lang_String_;

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lnet/braremex/htmlspanner/style/StyleValue$Unit;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit[] Values ()
			{
				// The ID of the static method values() is cached like the instance method IDs; it
				// is a static method ID because values() takes no receiver.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
				try {
					// values() returns a new Java array of the constants in the order the Java
					// enum declares them. GetArray copies it into a managed Unit[], and
					// TransferLocalRef releases the array's local reference.
					return (global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit));
				} finally {
				}
			}

		}
	}
}
