/*
 * Registers a broadcast receiver with a context and returns an IDisposable whose Dispose
 * unregisters it. This lets a registration be tied to a using block or a list of disposables.
 */
using System;

using Android.Content;

namespace Events.Android.Misc.BroadcastReceivers
{
	static class BroadcastReceiverExtensions
	{
		public static IDisposable Register(this BroadcastReceiver self, Context context, Func<IntentFilter> filterFactory)
		{
			// The filter wrapper is disposed once RegisterReceiver returns.
			using (var filter = filterFactory())
			{
				context.RegisterReceiver(self, filter);
			}
			return new BroadcastReceiverRegistration(self, context);
		}

		private sealed class BroadcastReceiverRegistration : IDisposable
		{
			bool _disposed;

			readonly BroadcastReceiver _receiver;
			readonly Context _context;

			public BroadcastReceiverRegistration(BroadcastReceiver receiver, Context context)
			{
				_receiver = receiver;
				_context = context;
			}

			public void Dispose()
			{
				// A second Dispose throws rather than unregistering twice.
				if (_disposed)
					throw new ObjectDisposedException("BroadcastReceiverRegistration");

				_context.UnregisterReceiver(_receiver);
				// Set only after UnregisterReceiver returns, so if that call throws the
				// registration still counts as live.
				_disposed = true;
			}
		}
	}
}
