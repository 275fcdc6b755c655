/*
 * Lays out a segmented header. The content view goes into a full-height FrameLayout with a
 * selectable background. Then the left wrapper, this content layout, a placeholder view and the
 * right wrapper are added to the root in that order; later children draw above earlier ones.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
	internal class SegmentedNavigationBuildStrategy : BaseNavigationBuildStrategyHelper {
		private Context _context;
		public SegmentedNavigationBuildStrategy(Context context) {
			_context = context;
		}

		public override void Apply(ViewGroup root) {
			FrameLayout contentLayout = new FrameLayout( _context );
			FrameLayout.LayoutParams contentParams = new FrameLayout.LayoutParams( ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent );
			contentLayout.LayoutParameters = contentParams;
			// The wrapper's drawable state follows its children, so pressing the content shows the
			// background's pressed feedback.
			contentLayout.SetAddStatesFromChildren( true );
			contentLayout.AddView( _actionContentView );
			contentLayout.SetBackgroundResource( Resource.Drawable.SelectableItemBackground );
			root.AddView( _actionIconView );
			root.AddView( contentLayout );
			root.AddView( CreatePlaceHolderView( _context ) );
			root.AddView( _additionalView );
		}
	}
}
