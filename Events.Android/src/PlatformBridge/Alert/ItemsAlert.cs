/*
 * Shows a dialog listing the given items and reports the user's choice as a task. Show creates the
 * completion source and adds the fragment. Tapping an item completes the task with that item's
 * index, and cancelling completes it with a cancelled result. Show must run before any click or
 * cancel reaches the handlers, since they complete the source it creates.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace Events.Android.PlatformBridge.Alert
{
	sealed class ItemsAlert : DialogFragment, IAlert
	{
		readonly string _title;
		readonly string[] _items;
		TaskCompletionSource<Result> _taskSource;

		public ItemsAlert(string title, params string[] items)
		{
			_title = title;
			_items = items;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			var builder = new AlertDialog.Builder(Activity);
			builder
				.SetTitle(_title)
				.SetItems(_items, OnItemClick);

			var result = builder.Create();
			return result;
		}

		void OnItemClick(object sender, DialogClickEventArgs args)
		{
			// args.Which is the zero-based index into _items.
			_taskSource.SetResult(Result.FromIndex(args.Which));
		}

		public override void OnCancel(IDialogInterface dialog)
		{
			_taskSource.SetResult(Result.CreateCancelled());
		}

		public Task<Result> Show(FragmentManager fragmentManager)
		{
			_taskSource = new TaskCompletionSource<Result>();
			// The commit is allowed after state save, so showing from a paused activity does not
			// throw.
			fragmentManager.BeginTransaction().Add(this, null).CommitAllowingStateLoss();
			return _taskSource.Task;
		}

		void IAlert.Show(FragmentManager fragmentManager)
		{
			// The interface version discards the task, so callers using it never see the chosen
			// result.
			Show(fragmentManager);
		}

		/// <summary>
		/// The private constructor means a Result is only built through the two factories, so
		/// SelectedIndex stays 0 on a cancelled result.
		/// </summary>
		public class Result
		{
			Result()
			{
			}

			public int SelectedIndex { get; private set; }
			public bool Cancelled { get; private set; }

			public static Result FromIndex(int selectedIndex)
			{
				return new Result { SelectedIndex = selectedIndex };
			}

			public static Result CreateCancelled()
			{
				return new Result { Cancelled = true };
			}
		}
	}
}
