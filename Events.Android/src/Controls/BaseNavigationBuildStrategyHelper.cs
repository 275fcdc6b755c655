using Android.Content;
using Android.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// Keeps the left button, centre content and right button a strategy arranges, and re-adds a
	/// rebuilt button to the root.
	/// </summary>
	internal abstract class BaseNavigationBuildStrategyHelper : INavigationHierarchyBuildStrategy
	{
		protected View _actionIconView;
		protected View _actionContentView;
		protected View _additionalView;

		public void SetActionIcon(View view)
		{
			_actionIconView = view;
		}

		public void SetActionContent(View view)
		{
			_actionContentView = view;
		}

		public void SetAdditional(View view)
		{
			_additionalView = view;
		}

		public abstract void Apply(ViewGroup root);

		public virtual void RebuildLeftButton(ViewGroup root)
		{
			root.AddView(_actionIconView);
		}

		public virtual void RebuildRigthButton(ViewGroup root)
		{
			root.AddView(_additionalView);
		}

		/// <summary>
		/// An empty view that takes the remaining height between the content and the right button.
		/// </summary>
		protected View CreatePlaceHolderView(Context context)
		{
			return new View(context)
			{
				LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent)
			};
		}
	}
}
