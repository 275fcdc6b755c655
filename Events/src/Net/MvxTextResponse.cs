/*
 * Wraps a stream response as a text response, copying its cookies, status code and tag, and
 * decodes the body as UTF-8 when ToString is called.
 */
using System.IO;
using System.Text;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Net
{
	public abstract class MvxTextResponse : MvxRestResponse
	{
		protected readonly MvxStreamRestResponse _origin;

		protected MvxTextResponse (MvxStreamRestResponse origin)
		{
			_origin = origin;
			CookieCollection = _origin.CookieCollection;
			StatusCode = _origin.StatusCode;
			Tag = _origin.Tag;
		}

		public override string ToString ()
		{
			// Each call reads the origin stream from its current position.
			return DecodeData(_origin.Stream.ReadFully());
		}

		private static string DecodeData(byte[] data)
		{
			return Encoding.UTF8.GetString(data, 0, data.Length);
		}
	}

	internal sealed class MvxTextResponseImpl : MvxTextResponse
	{
		public MvxTextResponseImpl(MvxStreamRestResponse origin)
			: base(origin)
		{}		
	}
}
