/*
 * Places a plain title between the side buttons using margins rather than sibling layout. The left
 * margin is always 72dp. The right margin is 72dp when the right wrapper holds a view and 16dp
 * when it is empty. The margins are recalculated whenever the right button is rebuilt.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
	internal class StaticTextNavigationBuildStrategy : BaseNavigationBuildStrategyHelper {
		private readonly int _withActionMargin;
		private readonly int _noActionMargin;

		public StaticTextNavigationBuildStrategy(Context context) {
			// Converted once. At density 2 these give 144px and 32px.
			_withActionMargin = (int)TypedValue.ApplyDimension( ComplexUnitType.Dip, 72f, context.Resources.DisplayMetrics );
			_noActionMargin = (int)TypedValue.ApplyDimension( ComplexUnitType.Dip, 16f, context.Resources.DisplayMetrics );
		}

		public override void Apply(ViewGroup root) {
			// The title's layout parameters are replaced here, overriding the centred parameters
			// set when it was created.
			_actionContentView.LayoutParameters = GetContentParams( _withActionMargin, HasChildren( _additionalView )  ? _withActionMargin : _noActionMargin );
			root.AddView( _actionIconView );
			root.AddView( _actionContentView );
			root.AddView( _additionalView );
		}

		private bool HasChildren(View view) {
			var v = view as ViewGroup;
			// A null view or a non-ViewGroup yields null, and a null compared with 0 is false.
			return v?.ChildCount > 0;
		}
		public override void RebuildRigthButton(ViewGroup root) {
			// The new right wrapper may have gained or lost its child, so the right margin is
			// recalculated before the wrapper is re-added.
			_actionContentView.LayoutParameters = GetContentParams( _withActionMargin, HasChildren( _additionalView ) ? _withActionMargin : _noActionMargin );
			base.RebuildRigthButton( root );
		}

		private FrameLayout.LayoutParams GetContentParams(int marginLeft, int marginRight) {
			// Left-aligned and vertically centred; the margins alone keep the text clear of both
			// buttons.
			var contentParams = new FrameLayout.LayoutParams( ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.CenterVertical | GravityFlags.Left );
			contentParams.LeftMargin = marginLeft;
			contentParams.RightMargin = marginRight;
			return contentParams;
		}
	}
}
