// Stand-in for Mono.Android's org.json, on Newtonsoft's JSON tree.
using System;
using Android.Runtime;
using Newtonsoft.Json.Linq;

namespace Org.Json
{
	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public class JSONObject : Java.Lang.Object
	{
		readonly JObject json;
		public JSONObject () { json = new JObject (); }
		public JSONObject (string text) { json = JObject.Parse (text); }
		protected JSONObject (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { json = new JObject (); }
		public JSONObject Put (string name, string value) { json [name] = value; return this; }
		public JSONObject Put (string name, int value) { json [name] = value; return this; }
		public JSONObject Put (string name, bool value) { json [name] = value; return this; }
		public JSONObject Put (string name, double value) { json [name] = value; return this; }
		public JSONObject Put (string name, long value) { json [name] = value; return this; }
		/// <summary>
		/// A null value is kept as JSON null, where org.json removes the name; other objects become
		/// their ToString text.
		/// </summary>
		public JSONObject Put (string name, Java.Lang.Object value) { json [name] = value is JSONObject o ? o.json : value is JSONArray a ? (JToken) a.Json : value?.ToString (); return this; }
		/// <summary>
		/// A missing name gives null here, where org.json's getString throws JSONException.
		/// </summary>
		public string GetString (string name) => (string) json [name];
		public string OptString (string name) => (string) json [name] ?? string.Empty;
		public bool Has (string name) => json.ContainsKey (name);
		public override string ToString () => json.ToString (Newtonsoft.Json.Formatting.None);
	}

	[Register ("org/json/JSONArray", DoNotGenerateAcw = true)]
	public class JSONArray : Java.Lang.Object
	{
		internal readonly JArray Json;
		public JSONArray () { Json = new JArray (); }
		public JSONArray (string text) { Json = JArray.Parse (text); }
		protected JSONArray (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { Json = new JArray (); }
		public int Length () => Json.Count;
		public JSONArray Put (string value) { Json.Add (value); return this; }
		public override string ToString () => Json.ToString (Newtonsoft.Json.Formatting.None);
	}
}
