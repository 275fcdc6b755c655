/*
 * Contracts for a host that shows fragments for view model requests and closes them, with an
 * option to pop to root; both calls return a bool.
 */
using Android.OS;

using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Presentation
{
	public enum CloseMode
	{
		None,
		PopToRoot
	}

	public interface IFragmentHost
	{
		bool Close(IMvxViewModel viewModel, CloseMode closeMode);

		bool Show(
			MvxViewModelRequest request, 
			Bundle bundle, 
			System.Type fragmentType, 
			MvxFragmentAttribute fragmentAttribute);
	}
}
