/*
 * Adds the action icon view and then the action content view to the given root, in that child
 * order.
 */
using Android.Content;
using Android.Views;

namespace Events.Android.Controls
{
	sealed class TabbedBuildStrategy : BaseNavigationBuildStrategyHelper
	{
		private Context _context;

		public TabbedBuildStrategy(Context context)
		{
			_context = context;
		}

		public override void Apply(ViewGroup root)
		{
			root.AddView(_actionIconView);
			root.AddView(_actionContentView);
		}
	}
}
