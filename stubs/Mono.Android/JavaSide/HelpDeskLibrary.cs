// Stand-in for the Java side of the help-desk SDK that 003 binds (an outside service): install, language and
// show calls keep what they were given, so the device and the tests can see what the app asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Runtime.JavaSide
{
	public static class HelpDeskLibrary
	{
		const string Facade = "com/telmeria/Telmeria";

		public static string ApiKey { get; private set; }
		public static string Domain { get; private set; }
		public static string AppId { get; private set; }
		public static string Language { get; private set; }
		/// <summary>The screens the app asked the SDK to show, newest last ("FAQs" or "Conversation"), with their options.</summary>
		public static List<KeyValuePair<string, IDictionary<string, string>>> Shown { get; } = new List<KeyValuePair<string, IDictionary<string, string>>> ();

		internal static void Register ()
		{
			JavaClasses.Method (Facade, "install(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", (self, a) => Install (a));
			JavaClasses.Method (Facade, "install(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V", (self, a) => Install (a));
			JavaClasses.Method (Facade, "setSDKLanguage(Ljava/lang/String;)V", (self, a) => { Language = a [0] as string; return null; });
			JavaClasses.Method (Facade, "showConversation(Landroid/app/Activity;)V", (self, a) => Show ("Conversation", null));
			JavaClasses.Method (Facade, "showConversation(Landroid/app/Activity;Ljava/util/HashMap;)V", (self, a) => Show ("Conversation", a [1] as IDictionary));
			JavaClasses.Method (Facade, "showFAQs(Landroid/app/Activity;)V", (self, a) => Show ("FAQs", null));
			JavaClasses.Method (Facade, "showFAQs(Landroid/app/Activity;Ljava/util/HashMap;)V", (self, a) => Show ("FAQs", a [1] as IDictionary));
		}

		static object Install (object [] a)
		{
			ApiKey = a [1] as string;
			Domain = a [2] as string;
			AppId = a [3] as string;
			return null;
		}

		static object Show (string screen, IDictionary options)
		{
			var kept = new Dictionary<string, string> ();
			if (options != null)
				foreach (DictionaryEntry e in options)
					kept [e.Key.ToString ()] = e.Value?.ToString ();
			lock (Shown)
				Shown.Add (new KeyValuePair<string, IDictionary<string, string>> (screen, kept));
			return null;
		}
	}
}
