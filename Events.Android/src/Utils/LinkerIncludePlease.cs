/*
 * Private methods that touch View.Visibility, Click on views and RelativeLayout,
 * IMenuItem.MenuButtonClick and View.Background. Together with the Preserve attributes, they keep
 * the Android linker from stripping members that data binding reaches only by reflection.
 */
using Android.Views;
using Android.Widget;
using Events.ViewModels;

namespace Events.Android.Utils
{
	/// <summary>
	/// To remain link builds a list of unused instances or include in the build
	/// </summary>
	[global::Android.Runtime.PreserveAttribute]
	class LinkerIncludePlease
	{
		[global::Android.Runtime.PreserveAttribute]
		void IncludeVisibility(View widget)
		{
			widget.Visibility = widget.Visibility + 1;
		}

		[global::Android.Runtime.PreserveAttribute]
		void IncludeClick(View widget)
		{
			widget.Click +=
				(s, e) =>
				{
				};
		}

		[global::Android.Runtime.PreserveAttribute]
		void IncludeRelativeLayout(RelativeLayout relativeLayout)
		{
			relativeLayout.Click +=
				(s, e) =>
				{
				};
		}




		[global::Android.Runtime.PreserveAttribute]
		void IncludeListItemViewModel(Events.ViewModels.IMenuItem itemVM)
		{
			// Reads the command and calls Execute, so both the getter and the method stay
			// referenced.
			var c = itemVM.MenuButtonClick;
			c.Execute(null);
		}

		[global::Android.Runtime.PreserveAttribute]
		void IncludeBackgroundDrawable(View view)
		{
			var background = view.Background;
			view.Background = background;
		}
	}
}
