/*
 * Concrete web fragment hosted in the fragments activity's placeholder for two view models, and
 * cached when shown for MainMenuViewModel.
 */
using Android.Runtime;
using Events.Android.Utils;
using Events.Android.ViewModels;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
	[MvxFragment(typeof(FragmentHostActivityViewModel), Resource.Id.host_fragments_activity_placeholder)]
	[MvxFragment(typeof(MainMenuViewModel), Resource.Id.host_fragments_activity_placeholder, isCacheableFragment: true)]
	[Register("events.android.views.UniversalWebView")]
	internal class UniversalWebView : BaseUniversalWebView<UniversalWebViewModel>
	{
		public UniversalWebView()
		{
		}

		/// <summary>
		/// In the error state the left button and back navigation close the screen through the view
		/// model.
		/// </summary>
		protected override void OnLeftButtonErrorAction()
		{
			ViewModel.CloseCommand.Execute(null);
		}

		/// <summary>
		/// The right button does nothing while in the error state.
		/// </summary>
		protected override void OnRightButtonErrorAction()
		{
			
		}
	}
}
