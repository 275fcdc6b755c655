/*
 * Builds a navigation bar: icon, content and extra views are set first, then applied to a root
 * whose side buttons can be rebuilt.
 */
using Android.Views;

namespace Events.Android.Controls
{
	internal interface INavigationHierarchyBuildStrategy
	{
		void SetActionIcon(View view);

		void SetActionContent(View view);

		void SetAdditional(View view);

		void Apply(ViewGroup root);

		void RebuildLeftButton(ViewGroup root);

		void RebuildRigthButton(ViewGroup root);
	}
}
