using Android.Views;
using Android.Widget;

namespace Events.Android.Controls.PullToRefresh
{
	/// <summary>
	/// Pull-to-refresh for a list: a pull down at the top or up at the bottom stretches the list's
	/// padding, and a release past MinPullElementHeight runs the upper or lower refresh. The
	/// current gesture state (idle, pulling down, pulling up, refreshing) handles each touch.
	/// </summary>
	public class PullToRefreshComponent
	{
		/// <summary>
		/// How far (in pixels) the list must be pulled before a release refreshes it.
		/// </summary>
		public const int MinPullElementHeight = 100;

		private readonly ListView _listView;
		private readonly IRefreshListener _onUpperRefresh;
		private readonly IRefreshListener _onLowerRefresh;
		private readonly IOnReleaseReady _onReleaseReady;
		private readonly IOnPullingAction _onPulling;
		private readonly int _initialTopPadding;
		private readonly int _initialBottomPadding;

		private IScrollingState _state = new PullToRefreshState();
		private float _lastY = float.NaN;
		private bool _movingDown;
		private bool _movingUp;
		private int _listTop;
		private int _bottomViewHeight;

		public PullToRefreshComponent(ListView listView, IRefreshListener onUpperRefresh, IRefreshListener onLowerRefresh,
			IOnReleaseReady onReleaseReady = null, IOnPullingAction onPulling = null)
		{
			_listView = listView;
			_onUpperRefresh = onUpperRefresh ?? new NoRefreshListener();
			_onLowerRefresh = onLowerRefresh ?? new NoRefreshListener();
			_onReleaseReady = onReleaseReady;
			_onPulling = onPulling;
			_initialTopPadding = listView.PaddingTop;
			_initialBottomPadding = listView.PaddingBottom;
		}

		public bool IsRefreshing => _state is RefreshingState;

		/// <summary>
		/// Feeds a touch to the current state; true when the pull consumed it.
		/// </summary>
		public bool OnTouchEvent(MotionEvent motionEvent)
		{
			switch (motionEvent.Action)
			{
				case MotionEventActions.Down:
					_lastY = motionEvent.GetY();
					return false;
				case MotionEventActions.Move:
					return _state.HandleMovement(motionEvent, this);
				case MotionEventActions.Up:
				case MotionEventActions.Cancel:
					_lastY = float.NaN;
					return _state.TouchStopped(motionEvent, this);
				default:
					return false;
			}
		}

		public void UpdateEventStates(MotionEvent motionEvent)
		{
			var y = motionEvent.GetY();
			_movingDown = !float.IsNaN(_lastY) && y > _lastY;
			_movingUp = !float.IsNaN(_lastY) && y < _lastY;
			_lastY = y;
		}

		public bool IsPullingDownToRefresh()
		{
			return _movingDown && !_listView.CanScrollVertically(-1);
		}

		public bool IsPullingUpToRefresh()
		{
			return _movingUp && !_listView.CanScrollVertically(1);
		}

		public void SetPullingDown(MotionEvent motionEvent)
		{
			_state = new PullingDownState(motionEvent);
		}

		public void SetPullingUp(MotionEvent motionEvent)
		{
			_state = new PullingUpState(motionEvent);
		}

		/// <summary>
		/// The list follows half the finger's travel below the point where the pull began.
		/// </summary>
		public void PullDown(MotionEvent motionEvent, float firstY)
		{
			_listTop = System.Math.Max(0, (int)((motionEvent.GetY() - firstY) / 2));
			ApplyPadding();
			_onPulling?.HandlePull(true, _listTop);
		}

		public void PullUp(MotionEvent motionEvent, float firstY)
		{
			_bottomViewHeight = System.Math.Max(0, (int)((firstY - motionEvent.GetY()) / 2));
			ApplyPadding();
			_onPulling?.HandlePull(false, _bottomViewHeight);
		}

		public int GetListTop()
		{
			return _listTop;
		}

		public int GetBottomViewHeight()
		{
			return _bottomViewHeight;
		}

		public void ReadyToReleaseUpper(bool ready)
		{
			_onReleaseReady?.ReleaseReady(ready);
		}

		public void ReadyToReleaseLower(bool ready)
		{
			_onReleaseReady?.ReleaseReady(ready);
		}

		public IRefreshListener GetOnUpperRefreshAction()
		{
			return _onUpperRefresh;
		}

		public IRefreshListener GetOnLowerRefreshAction()
		{
			return _onLowerRefresh;
		}

		public void BeginPullDownRefresh()
		{
			_state = new RefreshingState();
			_listTop = MinPullElementHeight;
			ApplyPadding();
			_onUpperRefresh.DoRefresh();
		}

		public void BeginPullUpRefresh()
		{
			_state = new RefreshingState();
			_bottomViewHeight = MinPullElementHeight;
			ApplyPadding();
			_onLowerRefresh.DoRefresh();
		}

		/// <summary>
		/// Ends a refresh or a cancelled pull: the list springs back and gestures start over.
		/// </summary>
		public void RefreshFinished(IRefreshListener refreshListener)
		{
			_state = new PullToRefreshState();
			_listTop = 0;
			_bottomViewHeight = 0;
			ApplyPadding();
			refreshListener.RefreshFinished();
		}

		private void ApplyPadding()
		{
			_listView.SetPadding(_listView.PaddingLeft, _initialTopPadding + _listTop, _listView.PaddingRight, _initialBottomPadding + _bottomViewHeight);
		}
	}
}
