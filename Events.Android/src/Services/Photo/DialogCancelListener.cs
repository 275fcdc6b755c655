/*
 * Cancels the shared photo task when the selection dialog is canceled without a choice;
 * TrySetCanceled leaves the task alone if a listener already completed it.
 */
using Android.Content;
using Java.Interop;
using System.Threading.Tasks;

namespace Events.Android.Services.Photo
{
	internal sealed class DialogCancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
	{
		private readonly TaskCompletionSource<IDisposablePhoto> _taskSource;
		public DialogCancelListener(TaskCompletionSource<IDisposablePhoto> taskSource)
		{
			_taskSource = taskSource;
		}

		#region IDialogInterfaceOnCancelListener implementation

		public void OnCancel(IDialogInterface dialog)
		{
			_taskSource.TrySetCanceled();
		}

		#endregion
	}
}
