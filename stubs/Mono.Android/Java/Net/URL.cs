// Stand-in for Mono.Android's java.net.URL and its HTTP connection (fetched through HttpClient with the process's default proxy).
using System;
using System.IO;
using System.Net.Http;
using Android.Runtime;

namespace Java.Net
{
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public class URL : Java.Lang.Object
	{
		readonly string spec;
		public URL (string spec) { this.spec = spec; }
		protected URL (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override string ToString () => spec;

		/// <summary>An http(s) URL gives an HttpURLConnection; nothing is sent before Connect.</summary>
		public virtual URLConnection OpenConnection ()
		{
			var uri = new Uri (spec);
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
				throw new Java.IO.IOException ("Unsupported protocol: " + uri.Scheme);
			return new HttpURLConnection (uri);
		}
	}

	[Register ("java/net/URLConnection", DoNotGenerateAcw = true)]
	public abstract class URLConnection : Java.Lang.Object
	{
		public abstract void Connect ();
		public abstract int ContentLength { get; }
		public abstract Stream InputStream { get; }
	}

	/// <summary>A GET of the URL: Connect sends it and reads the status and headers; InputStream is the body.</summary>
	[Register ("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
	public class HttpURLConnection : URLConnection
	{
		static readonly HttpClient http = new HttpClient ();

		readonly Uri uri;
		HttpResponseMessage response;

		internal HttpURLConnection (Uri uri) { this.uri = uri; }

		public override void Connect ()
		{
			if (response != null)
				return;
			try {
				response = http.GetAsync (uri, HttpCompletionOption.ResponseHeadersRead).GetAwaiter ().GetResult ();
			} catch (HttpRequestException e) {
				throw new Java.IO.IOException (e.Message);
			}
		}

		public int ResponseCode {
			get { Connect (); return (int) response.StatusCode; }
		}

		public override int ContentLength {
			get { Connect (); return (int) (response.Content.Headers.ContentLength ?? -1); }
		}

		/// <summary>The body; an error status throws like Java's FileNotFoundException / IOException.</summary>
		public override Stream InputStream {
			get {
				Connect ();
				if ((int) response.StatusCode == 404)
					throw new Java.IO.FileNotFoundException (uri.ToString ());
				if (!response.IsSuccessStatusCode)
					throw new Java.IO.IOException ("Server returned HTTP response code: " + (int) response.StatusCode + " for URL: " + uri);
				return response.Content.ReadAsStreamAsync ().GetAwaiter ().GetResult ();
			}
		}

		public void Disconnect () => response?.Dispose ();

		protected override void Dispose (bool disposing)
		{
			if (disposing)
				response?.Dispose ();
			base.Dispose (disposing);
		}
	}
}
