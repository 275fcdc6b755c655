/*
 * Tracks which child fragment of a segmented view is current and raises enter and leave hooks for
 * it. The hooks fire when the segment changes, and again on resume and pause. Detach clears the
 * tracked fragment so no hook fires afterwards.
 */
using Events.ViewModels;

namespace Events.Android.Views
{
	abstract class ObservableSegmentedView<T> : SegmentedView<T> where T : SegmentedViewModel
	{
		BaseFragmentView _lastFragment;

		public override void OnResume()
		{
			base.OnResume();

			if (_lastFragment != null)
				OnEnterFragment(_lastFragment);
		}

		public override void OnPause()
		{
			base.OnPause();

			if (_lastFragment != null)
				OnLeaveFragment(_lastFragment);
		}

		public override void OnDetach()
		{
			base.OnDetach();

			_lastFragment = null;
		}

		protected override void OnSegmentedChanged(BaseFragmentView fragment)
		{
			base.OnSegmentedChanged(fragment);

			// Selecting the same fragment again fires nothing; otherwise the old fragment leaves
			// before the new one enters.
			if (_lastFragment != fragment)
			{
				if (_lastFragment != null)
					OnLeaveFragment(_lastFragment);

				OnEnterFragment(fragment);
				_lastFragment = fragment;
			}
		}

		public virtual void OnEnterFragment(BaseFragmentView fragment)
		{
		}

		public virtual void OnLeaveFragment(BaseFragmentView fragment)
		{
		}
	}
}
