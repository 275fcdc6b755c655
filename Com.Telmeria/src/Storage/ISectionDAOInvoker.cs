/*
 * Wraps a Java object implementing com/telmeria/storage/SectionDAO so managed code can list,
 * fetch, store and clear sections on it. Construction validates the handle and keeps a global
 * reference to the object's runtime class, which Dispose gives back. Each member resolves its
 * method ID against that class on first use and calls it virtually, converting Java lists, Section
 * objects, strings and JSONArray values at the boundary. Static n_ callbacks route Java calls the
 * other way, to a managed ISectionDAO.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Telmeria.Storage {
	[global::Android.Runtime.RegisterAttribute ("com/telmeria/storage/SectionDAO", DoNotGenerateAcw=true)]
	internal partial class ISectionDAOInvoker : global::Java.Lang.Object, global::Com.Telmeria.Storage.ISectionDAO {

		/// <summary>
		/// Looked up once for the type and used only to reject handles that are not SectionDAO
		/// instances.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/telmeria/storage/SectionDAO");
		IntPtr class_ref;

		public static ISectionDAO GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISectionDAO> (handle, transfer);
		}

		/// <summary>
		/// Validate has already passed before this body runs. The class is held as a global
		/// reference because the local reference from GetObjectClass would not outlive the current
		/// native call.
		/// </summary>
		public ISectionDAOInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException with the actual Java class name when the handle does not
			// implement SectionDAO.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.telmeria.storage.SectionDAO"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Cleared after deletion so that a repeated Dispose does not delete the reference
			// again.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISectionDAOInvoker); }
		}

		static Delegate cb_getAllSections;
#pragma warning disable 0169
		static Delegate GetGetAllSectionsHandler ()
		{
			if (cb_getAllSections == null)
				cb_getAllSections = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAllSections);
			return cb_getAllSections;
		}

		/// <summary>
		/// Java's getAllSections on a managed implementation reads the AllSections property. The
		/// list goes back to Java as a local reference.
		/// </summary>
		static IntPtr n_GetAllSections (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.ISectionDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Telmeria.Section>.ToLocalJniHandle (__this.AllSections);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID, resolved lazily against this object's class_ref.
		/// </summary>
		IntPtr id_getAllSections;
		public unsafe global::System.Collections.Generic.IList<global::Com.Telmeria.Section> AllSections {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telmeria.storage']/interface[@name='SectionDAO']/method[@name='getAllSections' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAllSections", "()Ljava/util/List;", "GetGetAllSectionsHandler")]
			get {
				if (id_getAllSections == IntPtr.Zero)
					id_getAllSections = JNIEnv.GetMethodID (class_ref, "getAllSections", "()Ljava/util/List;");
				// Each read of AllSections calls Java again and wraps the fresh java.util.List
				// result, so nothing is cached between reads.
				return JavaList<global::Com.Telmeria.Section>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAllSections), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_clearSectionsData;
#pragma warning disable 0169
		static Delegate GetClearSectionsDataHandler ()
		{
			if (cb_clearSectionsData == null)
				cb_clearSectionsData = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearSectionsData);
			return cb_clearSectionsData;
		}

		static void n_ClearSectionsData (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.ISectionDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearSectionsData ();
		}
#pragma warning restore 0169

		IntPtr id_clearSectionsData;
		public unsafe void ClearSectionsData ()
		{
			if (id_clearSectionsData == IntPtr.Zero)
				id_clearSectionsData = JNIEnv.GetMethodID (class_ref, "clearSectionsData", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clearSectionsData);
		}

		static Delegate cb_getSection_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetSection_Ljava_lang_String_Handler ()
		{
			if (cb_getSection_Ljava_lang_String_ == null)
				cb_getSection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSection_Ljava_lang_String_);
			return cb_getSection_Ljava_lang_String_;
		}

		static IntPtr n_GetSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.ISectionDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed one before calling GetSection. The Section
			// result is returned as a local reference.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetSection (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getSection_Ljava_lang_String_;
		public unsafe global::Com.Telmeria.Section GetSection (string p0)
		{
			if (id_getSection_Ljava_lang_String_ == IntPtr.Zero)
				id_getSection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getSection", "(Ljava/lang/String;)Lcom/telmeria/Section;");
			// The string argument becomes a temporary Java string that is freed in finally, even
			// if the call throws. The returned Section reference is owned by the managed wrapper.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Telmeria.Section> (JNIEnv.CallObjectMethod (Handle, id_getSection_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_storeSections_Lorg_json_JSONArray_;
#pragma warning disable 0169
		static Delegate GetStoreSections_Lorg_json_JSONArray_Handler ()
		{
			if (cb_storeSections_Lorg_json_JSONArray_ == null)
				cb_storeSections_Lorg_json_JSONArray_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StoreSections_Lorg_json_JSONArray_);
			return cb_storeSections_Lorg_json_JSONArray_;
		}

		static void n_StoreSections_Lorg_json_JSONArray_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telmeria.Storage.ISectionDAO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The JSONArray argument is wrapped without taking the caller's reference and handed
			// to StoreSections.
			var p0 = global::Java.Lang.Object.GetObject<Org.Json.JSONArray> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StoreSections (p0);
		}
#pragma warning restore 0169

		IntPtr id_storeSections_Lorg_json_JSONArray_;
		public unsafe void StoreSections (global::Org.Json.JSONArray p0)
		{
			if (id_storeSections_Lorg_json_JSONArray_ == IntPtr.Zero)
				id_storeSections_Lorg_json_JSONArray_ = JNIEnv.GetMethodID (class_ref, "storeSections", "(Lorg/json/JSONArray;)V");
			// The JSONArray is passed by its existing Java reference, so no temporary reference
			// has to be freed here.
			JNIEnv.CallVoidMethod (Handle, id_storeSections_Lorg_json_JSONArray_, new JValue (p0));
		}
	}
}
