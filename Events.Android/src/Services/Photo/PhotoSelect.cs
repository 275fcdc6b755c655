/*
 * Shows the photo source dialog on the main thread and returns a task that the dialog's listeners
 * complete later.
 */
using System;
using System.Linq;
using Android.Content;
using Android.App;
using System.Threading.Tasks;
using Android.OS;

namespace Events.Android.Services.Photo
{
	internal sealed class PhotoSelect
	{
		private readonly Context _context;

		public PhotoSelect(Context context)
		{
			_context = context;
		}

		public Task<IDisposablePhoto> SelectAsync(int photoQuality)
		{
			var taskSource = new TaskCompletionSource<IDisposablePhoto>();

			// The dialog is built inside a post to the main looper, so the task is returned before
			// the dialog shows; an exception while building or showing it faults the task.
			using (var handler = new Handler(Looper.MainLooper))
			{
				handler.Post(() =>
				{
					try
					{
						new AlertDialog.Builder(_context)
							.SetTitle(Strings.Android_selectPhoto_title) 
							.SetItems(SelectItem.All().Select(i => i.Name).ToArray(), new ClickListener(_context, taskSource, photoQuality))
							.SetOnCancelListener(new DialogCancelListener(taskSource))
							.Show();
					}
					catch (Exception e)
					{
						taskSource.SetException(e);
					}
				});
			}
			return taskSource.Task;
		}
	}
}
