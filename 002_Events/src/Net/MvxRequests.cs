using System;
using MvvmCross.Plugins.Network.Rest;
using Newtonsoft.Json;

namespace Events.Net
{
	public sealed class MvxJsonRestRequestBuilder<T> : BaseMvxRequestBuilder<MvxJsonRestRequestBuilder<T>, MvxJsonRestRequest<T>> 
		where T : class
	{
		/// <summary>
		/// Defaults to POST with a JSON body.
		/// </summary>
		public MvxJsonRestRequestBuilder(Uri uri)
			: base(new MvxJsonRestRequest<T>(uri, "POST", "application/json", null))
		{}

		public MvxJsonRestRequestBuilder<T> Body(T body)
		{
			Request.Body = body;
			return Self;
		}
	}

	public sealed class MvxMultipartRequestBuilder : BaseMvxRequestBuilder<MvxMultipartRequestBuilder, MvxMultiPartFormRestRequest>
	{
		/// <summary>
		/// Defaults to POST; the files and data are added as form parts.
		/// </summary>
		public MvxMultipartRequestBuilder(Uri uri) : base(new MvxMultiPartFormRestRequest(uri, "POST", "application/json", null))
		{}

		public MvxMultipartRequestBuilder AddFile(string name, string fileName, string contentType, string path)
		{
			Request.StreamsToSend.Add(new MvxMultiPartFormRestRequest.FileStreamForUpload(
				name, fileName, contentType, path
			));
			return Self;
		}


		public MvxMultipartRequestBuilder AddData(string name, string fileName, string contentType, byte[] data)
		{
			Request.StreamsToSend.Add(new MvxMultiPartFormRestRequest.MemoryStreamForUpload(
				name, fileName, contentType, data
			));
			return Self;
		}
	}

	public sealed class MvxRestRequestBuilder : BaseMvxRequestBuilder<MvxRestRequestBuilder, MvxRestRequest>
	{
		/// <summary>
		/// Defaults to GET. The string overload throws for a url that is not a valid absolute URI.
		/// </summary>
		public MvxRestRequestBuilder(Uri uri) : base(new MvxRestRequest(uri, "GET", "application/json", null))
		{}

		public MvxRestRequestBuilder(string url) : this(new Uri(url))
		{}
	}

	public sealed class MvxStringRestRequestBuilder : BaseMvxRequestBuilder<MvxStringRestRequestBuilder, MvxStringRestRequest>
	{
		/// <summary>
		/// Defaults to POST with the content type set to JSON.
		/// </summary>
		public MvxStringRestRequestBuilder(Uri uri) : base(new MvxStringRestRequest(uri, null, "POST", "application/json", null))
		{}

		public MvxStringRestRequestBuilder Body(string body)
		{

			Request.Body = body;
			return Self;
		}
	}
}
