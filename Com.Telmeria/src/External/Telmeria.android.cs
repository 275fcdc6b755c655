/*
 * Declares C# interfaces that stand for Java interfaces in Android interop: an object encoder, a
 * string encoder built on it, and data-access interfaces for sections and FAQs. Each member's
 * Register attribute gives the Java method name, its JNI signature and a connector string of the
 * form handler:invoker type, assembly. Calls from managed code are routed through that named
 * invoker to the Java method.
 */
namespace Com.Telmeria.External {

	/// <summary>
	/// The third Register argument names the invoker type that wraps Java objects implementing this
	/// interface; renaming that invoker or the Telmeria.Android assembly breaks the lookup at
	/// runtime.
	/// </summary>
	[Android.Runtime.Register ("com/telmeria/external/Encoder", "", "Com.Telmeria.External.IEncoderInvoker")]
	public interface IEncoder : Android.Runtime.IJavaObject, System.IDisposable {
		/// <summary>
		/// The JNI signature says the method takes a java.lang.Object and returns a
		/// java.lang.Object.
		/// </summary>
		[Android.Runtime.Register ("encode", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetEncode_Ljava_lang_Object_Handler:Com.Telmeria.External.IEncoderInvoker, Telmeria.Android")]
		Java.Lang.Object Encode(Java.Lang.Object kobj);
	}	
	
	[Android.Runtime.Register ("com/telmeria/external/StringEncoder", "", "Com.Telmeria.External.IStringEncoderInvoker")]
	public interface IStringEncoder : IEncoder, Android.Runtime.IJavaObject, System.IDisposable {
		/// <summary>
		/// This overload has its own JNI signature and handler, so Java sees encode(String) as
		/// separate from the inherited encode(Object). Implementers must provide both.
		/// </summary>
		[Android.Runtime.Register ("encode", "(Ljava/lang/String;)Ljava/lang/String;", "GetEncode_Ljava_lang_String_Handler:Com.Telmeria.External.IStringEncoderInvoker, Telmeria.Android")]
		string Encode(string val);
	}
}

namespace Com.Telmeria.Storage {
	
	[Android.Runtime.Register ("com/telmeria/storage/SectionDAO", "", "Com.Telmeria.Storage.ISectionDAOInvoker")]
	public interface ISectionDAO : Android.Runtime.IJavaObject, System.IDisposable {
		/// <summary>
		/// The signature ()V means no arguments and no return value.
		/// </summary>
		[Android.Runtime.Register ("clearSectionsData", "()V", "GetClearSectionsDataHandler:Com.Telmeria.Storage.ISectionDAOInvoker, Telmeria.Android")]
		void ClearSectionsData();
		[Android.Runtime.Register ("getSection", "(Ljava/lang/String;)Lcom/telmeria/Section;", "GetGetSection_Ljava_lang_String_Handler:Com.Telmeria.Storage.ISectionDAOInvoker, Telmeria.Android")]
		Section GetSection(string publishId);
		/// <summary>
		/// The argument crosses as an org.json.JSONArray, not as a managed collection.
		/// </summary>
		[Android.Runtime.Register ("storeSections", "(Lorg/json/JSONArray;)V", "GetStoreSections_Lorg_json_JSONArray_Handler:Com.Telmeria.Storage.ISectionDAOInvoker, Telmeria.Android")]
		void StoreSections(Org.Json.JSONArray jsonSectionsArray);
		System.Collections.Generic.IList<Section> AllSections {
			// The attribute sits on the getter because Java exposes a getAllSections method
			// returning java.util.List, which is surfaced here as IList<Section>.
			[Android.Runtime.Register ("getAllSections", "()Ljava/util/List;", "GetGetAllSectionsHandler:Com.Telmeria.Storage.ISectionDAOInvoker, Telmeria.Android")]
			get;	
		}
	}
	
	[Android.Runtime.Register ("com/telmeria/storage/FaqDAO", "", "Com.Telmeria.Storage.IFaqDAOInvoker")]
	public interface IFaqDAO : Android.Runtime.IJavaObject, System.IDisposable {
		[Android.Runtime.Register ("addFaq", "(Lcom/telmeria/Faq;)V", "GetAddFaq_Lcom_telmeria_Faq_Handler:Com.Telmeria.Storage.IFaqDAOInvoker, Telmeria.Android")]
		void AddFaq(Faq faq);
		[Android.Runtime.Register ("getFaq", "(Ljava/lang/String;)Lcom/telmeria/Faq;", "GetGetFaq_Ljava_lang_String_Handler:Com.Telmeria.Storage.IFaqDAOInvoker, Telmeria.Android")]
		Faq GetFaq(string publishId);
		[Android.Runtime.Register ("getFaqsDataForSection", "(Ljava/lang/String;)Ljava/util/List;", "GetGetFaqsDataForSection_Ljava_lang_String_Handler:Com.Telmeria.Storage.IFaqDAOInvoker, Telmeria.Android")]
		System.Collections.Generic.IList<Faq> GetFaqsDataForSection(string sectionPublishId);
		/// <summary>
		/// Both FAQ list methods have the same JNI signature, so the Java method name is the only
		/// thing that tells them apart.
		/// </summary>
		[Android.Runtime.Register ("getFaqsForSection", "(Ljava/lang/String;)Ljava/util/List;", "GetGetFaqsForSection_Ljava_lang_String_Handler:Com.Telmeria.Storage.IFaqDAOInvoker, Telmeria.Android")]
		System.Collections.Generic.IList<Faq> GetFaqsForSection(string sectionPublishId);
		/// <summary>
		/// The signature uses the boxed java.lang.Boolean, so the parameter is Java.Lang.Boolean
		/// rather than bool. The result crosses as a Java int (I).
		/// </summary>
		[Android.Runtime.Register ("setIsHelpful", "(Ljava/lang/String;Ljava/lang/Boolean;)I", "GetSetIsHelpful_Ljava_lang_String_Ljava_lang_Boolean_Handler:Com.Telmeria.Storage.IFaqDAOInvoker, Telmeria.Android")]
		int SetIsHelpful(string faqId, Java.Lang.Boolean isHelpful);
	}
}
