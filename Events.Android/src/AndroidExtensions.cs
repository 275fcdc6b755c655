using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using MvvmCross.Platform.Platform;

namespace Events.Android
{
	/// <summary>
	/// Small helpers the app calls on Android and its own objects.
	/// </summary>
	internal static class AndroidExtensions
	{
		/// <summary>
		/// The intent's extras as "key=value" pairs, for the log.
		/// </summary>
		public static string DescribeExtras(this Intent self)
		{
			var extras = self.Extras;
			if (extras == null)
				return "{}";
			return "{" + string.Join(", ", extras.KeySet().Select(key => $"{key}={extras.Get(key)}")) + "}";
		}

		/// <summary>
		/// Runs the action on the object and returns the object, so it can be set up inside an
		/// expression.
		/// </summary>
		public static T With<T>(this T self, Action<T> action)
			where T : class
		{
			action(self);
			return self;
		}

		/// <summary>
		/// Writes an error to the trace, tagged with the caller's type; the message is made only
		/// when it is written.
		/// </summary>
		public static void TraceError(this object self, Func<string> message)
		{
			MvxTrace.TaggedError(self.GetType().Name, message);
		}

		/// <summary>
		/// Shows the message in a dialog with an OK button; completes when the dialog is closed.
		/// </summary>
		public static Task ShowAlertAsync(this Activity self, string message)
		{
			var closed = new TaskCompletionSource<bool>();
			self.RunOnUiThread(() =>
			{
				var dialog = new AlertDialog.Builder(self)
					.SetMessage(message)
					.SetPositiveButton(Strings.Common_OK, (sender, e) => { })
					.Create();
				dialog.DismissEvent += (sender, e) => closed.TrySetResult(true);
				dialog.Show();
			});
			return closed.Task;
		}

		/// <summary>
		/// Shows a progress dialog with the message on the UI thread; it closes when the token is
		/// cancelled (or by Back when cancelable).
		/// </summary>
		public static void ShowWaitDialog(this Activity self, string message, bool cancelable, CancellationToken dismissToken)
		{
			self.RunOnUiThread(() =>
			{
				var dialog = ProgressDialog.Show(self, null, message, true, cancelable);
				dismissToken.Register(() => self.RunOnUiThread(dialog.Dismiss));
			});
		}

		/// <summary>
		/// Decodes the picture the content URI points to (for example one picked in the gallery).
		/// </summary>
		public static async Task<Bitmap> LoadBitmapAsync(this ContentResolver self, global::Android.Net.Uri uri)
		{
			using (var stream = self.OpenInputStream(uri))
			{
				return await BitmapFactory.DecodeStreamAsync(stream).ConfigureAwait(false);
			}
		}
	}
}
