using System;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Events.Android.Controls.PullToRefresh;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// A bindable list with pull-to-refresh at both ends: pulling down at the top runs
	/// RefreshHeadCommand, pulling up at the bottom runs RefreshTailCommand, and the list springs
	/// back when the bound IsRefreshingHead / IsRefreshingTail turns false (or the command left it unset).
	/// </summary>
	[Register("events.android.controls.BindingPullToRefreshListView")]
	internal class BindingPullToRefreshListView : MvxListView
	{
		private readonly PullToRefreshComponent _pullToRefresh;
		private bool _isRefreshingHead;
		private bool _isRefreshingTail;

		public BindingPullToRefreshListView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			_pullToRefresh = new PullToRefreshComponent(this,
				new CommandRefreshListener(() => RefreshHeadCommand, () => IsRefreshingHead, () => IsRefreshingHead = false),
				new CommandRefreshListener(() => RefreshTailCommand, () => IsRefreshingTail, () => IsRefreshingTail = false));
		}

		public ICommand RefreshHeadCommand { get; set; }

		public ICommand RefreshTailCommand { get; set; }

		public bool IsRefreshingHead
		{
			get { return _isRefreshingHead; }
			set
			{
				_isRefreshingHead = value;
				if (!value && _pullToRefresh.IsRefreshing)
					_pullToRefresh.RefreshFinished(_pullToRefresh.GetOnUpperRefreshAction());
			}
		}

		public bool IsRefreshingTail
		{
			get { return _isRefreshingTail; }
			set
			{
				_isRefreshingTail = value;
				if (!value && _pullToRefresh.IsRefreshing)
					_pullToRefresh.RefreshFinished(_pullToRefresh.GetOnLowerRefreshAction());
			}
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			return _pullToRefresh.OnTouchEvent(e) || base.OnTouchEvent(e);
		}

		/// <summary>
		/// Runs the bound command when a refresh starts; the end of the refresh comes through the
		/// IsRefreshing properties, or at once when the command did not set its flag.
		/// </summary>
		private sealed class CommandRefreshListener : IRefreshListener
		{
			private readonly Func<ICommand> _command;
			private readonly Func<bool> _isRefreshing;
			private readonly Action _endRefresh;

			public CommandRefreshListener(Func<ICommand> command, Func<bool> isRefreshing, Action endRefresh)
			{
				_command = command;
				_isRefreshing = isRefreshing;
				_endRefresh = endRefresh;
			}

			/// <summary>
			/// A command that is missing, cannot run, or ran without setting the refreshing flag ends
			/// the refresh at once.
			/// </summary>
			public void DoRefresh()
			{
				var command = _command();
				if (command != null && command.CanExecute(null))
					command.Execute(null);
				if (!_isRefreshing())
					_endRefresh();
			}

			public void RefreshFinished()
			{
			}
		}
	}
}
