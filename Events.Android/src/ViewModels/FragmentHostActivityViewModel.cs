using MvvmCross.Core.ViewModels;

namespace Events.Android.ViewModels
{
	/// <summary>
	/// This class is used when we show a fragment
	/// that does not require having an actual viewmodel,
	/// such as the WebView fragment hosted in an activity.
	/// </summary>
	internal class FragmentHostActivityViewModel : MvxNullViewModel
	{
		
	}
}
