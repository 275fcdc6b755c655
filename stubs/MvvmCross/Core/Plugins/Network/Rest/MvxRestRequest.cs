// Stand-in for MvvmCross 4's Network.Rest requests and responses (MvvmCross.Plugins.Network.Rest).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using Newtonsoft.Json;

namespace MvvmCross.Plugins.Network.Rest
{
	public static class MvxVerbs
	{
		public const string Get = "GET";
		public const string Post = "POST";
	}

	public sealed class MvxRequestMethods
	{
		public static readonly MvxRequestMethods Post = new MvxRequestMethods(MvxVerbs.Post);

		private MvxRequestMethods(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	public class MvxRestRequest
	{
		public MvxRestRequest()
		{
			Verb = MvxVerbs.Get;
			Accept = "application/json";
			Headers = new Dictionary<string, string>();
		}

		public MvxRestRequest(string url, string verb = MvxVerbs.Get, string accept = "application/json", string tag = null)
			: this(new Uri(url), verb, accept, tag)
		{
		}

		public MvxRestRequest(Uri uri, string verb = MvxVerbs.Get, string accept = "application/json", string tag = null)
			: this()
		{
			Uri = uri;
			Verb = verb;
			Accept = accept;
			Tag = tag;
		}

		public Uri Uri { get; set; }
		public string Verb { get; set; }
		public string Accept { get; set; }
		public string ContentType { get; set; }
		public string UserAgent { get; set; }
		public string Tag { get; set; }
		public IDictionary<string, string> Headers { get; set; }
		public CookieContainer CookieContainer { get; set; }

		/// <summary>
		/// The request body, written by requests that have one; null for none.
		/// </summary>
		public virtual byte[] GetBody()
		{
			return null;
		}
	}

	public class MvxStringRestRequest : MvxRestRequest
	{
		public MvxStringRestRequest(Uri uri, string body, string verb = MvxVerbs.Post, string contentType = "application/json", string tag = null)
			: base(uri, verb, "application/json", tag)
		{
			Body = body;
			ContentType = contentType;
		}

		public string Body { get; set; }

		public override byte[] GetBody()
		{
			return Encoding.UTF8.GetBytes(Body ?? string.Empty);
		}
	}

	public class MvxJsonRestRequest<T> : MvxRestRequest
		where T : class
	{
		public MvxJsonRestRequest(Uri uri, string verb = MvxVerbs.Post, string accept = "application/json", string tag = null)
			: base(uri, verb, accept, tag)
		{
			ContentType = "application/json";
		}

		public T Body { get; set; }

		public override byte[] GetBody()
		{
			// Serializes with Json.NET defaults rather than through the registered
			// IMvxJsonConverter as MvvmCross's request does; a null Body is sent as the text null.
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Body));
		}
	}

	public class MvxStreamRestRequest : MvxRestRequest
	{
		private readonly Action<Stream> _streamWriteAction;

		public MvxStreamRestRequest(string url, Action<Stream> streamWriteAction, string verb = MvxVerbs.Post, string accept = "application/json", string tag = null)
			: base(url, verb, accept, tag)
		{
			_streamWriteAction = streamWriteAction;
			ContentType = "application/octet-stream";
		}

		/// <summary>
		/// Buffers the whole body in memory before anything is sent, whereas MvvmCross hands the
		/// write action the live request stream.
		/// </summary>
		public override byte[] GetBody()
		{
			using (var stream = new MemoryStream())
			{
				_streamWriteAction(stream);
				return stream.ToArray();
			}
		}
	}

	/// <summary>
	/// A multipart/form-data body made of the streams to send.
	/// </summary>
	public class MvxMultiPartFormRestRequest : MvxRestRequest
	{
		public interface IStreamForUpload
		{
			string FieldName { get; }
			string FileName { get; }
			string ContentType { get; }
			Stream GetStream();
		}

		public class FileStreamForUpload : IStreamForUpload
		{
			private readonly string _path;

			public FileStreamForUpload(string fieldName, string fileName, string contentType, string path)
			{
				FieldName = fieldName;
				FileName = fileName;
				ContentType = contentType;
				_path = path;
			}

			public string FieldName { get; private set; }
			public string FileName { get; private set; }
			public string ContentType { get; private set; }

			public Stream GetStream()
			{
				IMvxFileStore fileStore;
				// Falls back to System.IO when no file store is registered, where MvvmCross
				// resolves IMvxFileStore and throws without one.
				return Mvx.TryResolve(out fileStore) ? fileStore.OpenRead(_path) : System.IO.File.OpenRead(_path);
			}
		}

		public class MemoryStreamForUpload : IStreamForUpload
		{
			private readonly byte[] _data;

			public MemoryStreamForUpload(string fieldName, string fileName, string contentType, byte[] data)
			{
				FieldName = fieldName;
				FileName = fileName;
				ContentType = contentType;
				_data = data;
			}

			public string FieldName { get; private set; }
			public string FileName { get; private set; }
			public string ContentType { get; private set; }

			public Stream GetStream()
			{
				return new MemoryStream(_data, false);
			}
		}

		private readonly string _boundary = "mvx-" + Guid.NewGuid().ToString("N");

		public MvxMultiPartFormRestRequest(Uri uri, string verb = MvxVerbs.Post, string accept = "application/json", string tag = null)
			: base(uri, verb, accept, tag)
		{
			StreamsToSend = new List<IStreamForUpload>();
			FieldsToSend = new Dictionary<string, string>();
			ContentType = "multipart/form-data; boundary=" + _boundary;
		}

		public List<IStreamForUpload> StreamsToSend { get; private set; }

		/// <summary>
		/// Plain form fields, sent before the streams.
		/// </summary>
		public IDictionary<string, string> FieldsToSend { get; private set; }

		public override byte[] GetBody()
		{
			using (var body = new MemoryStream())
			{
				foreach (var field in FieldsToSend)
					WriteText(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n",
						_boundary, field.Key, field.Value));
				foreach (var part in StreamsToSend)
				{
					WriteText(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n",
						_boundary, part.FieldName, part.FileName, part.ContentType));
					using (var stream = part.GetStream())
						stream.CopyTo(body);
					WriteText(body, "\r\n");
				}
				WriteText(body, "--" + _boundary + "--\r\n");
				return body.ToArray();
			}
		}

		private static void WriteText(Stream stream, string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}
	}

	public class MvxRestResponse
	{
		public string Tag { get; set; }
		public CookieCollection CookieCollection { get; set; }
		public HttpStatusCode StatusCode { get; set; }
	}

	public class MvxStreamRestResponse : MvxRestResponse
	{
		public Stream Stream { get; set; }

		/// <summary>
		/// The rest of the body as UTF-8 text.
		/// </summary>
		public string ReadToEnd()
		{
			using (var reader = new StreamReader(Stream, Encoding.UTF8, true, 4096, true))
				return reader.ReadToEnd();
		}
	}

	public class MvxDecodedRestResponse<T> : MvxRestResponse
	{
		public T Result { get; set; }

		/// <summary>
		/// The decoded body, as a caller reads it under this name.
		/// </summary>
		public T Data
		{
			get { return Result; }
		}
	}
}
