/*
 * Completes a task with a stream response whose body has been read fully into memory, after
 * applying a read timeout to the network stream.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Net
{
	internal sealed class MvxStreamResponseCallback :
		BaseMvxResponseCallback<MvxStreamRestResponse>
	{
		private readonly int _readTimeoutMillis;

		public MvxStreamResponseCallback(
			TaskCompletionSource<MvxStreamRestResponse> taskSource, 
			CancellationToken cancellationToken, 
			bool acceptErrors, 
			TimeSpan readTimeout) : base(taskSource, cancellationToken, acceptErrors)
		{
			// The timeout is rounded to whole milliseconds and must fit in an int, since
			// Stream.ReadTimeout takes int milliseconds; for example, 1.6 ms becomes 2.
			var milliseconds = (long)Math.Round(readTimeout.TotalMilliseconds);
			if (milliseconds > int.MaxValue || milliseconds < int.MinValue)
			{
				throw new ArgumentOutOfRangeException(
					string.Format(
						"readTimeout should be greater than {0} and less than {1} but was {2}", 
						TimeSpan.FromMilliseconds(int.MinValue), 
						TimeSpan.FromMilliseconds(int.MaxValue), 
						readTimeout
					)
				);
			}
			_readTimeoutMillis = (int) milliseconds;
		}

		public override void OnSuccess(MvxStreamRestResponse response)
		{
			response.Stream.ReadTimeout = _readTimeoutMillis;

			// The clone shares the cookies, status and tag, and its stream is replaced by the
			// in-memory copy, so the task's consumer reads no network stream.
			var copyResponse = CloneResponse(response);
			copyResponse.Stream = CopyStream(response.Stream);
			base.OnSuccess(copyResponse);
		}

		private Stream CopyStream(Stream stream)
		{
			var copyStream = new MemoryStream();
			stream.CopyTo(copyStream);
			// The copy is rewound so readers start at the first byte.
			copyStream.Position = 0;
			return copyStream;
		}

		private MvxStreamRestResponse CloneResponse(MvxStreamRestResponse source)
		{
			return new MvxStreamRestResponse
			{
				CookieCollection = source.CookieCollection,
				StatusCode = source.StatusCode,
				Stream = source.Stream,
				Tag = source.Tag
			};
		}
	}
}
