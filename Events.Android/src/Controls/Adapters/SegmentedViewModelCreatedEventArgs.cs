/*
 * Carries one MvvmCross view model, set once at construction, as the payload of an event.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Android.Controls.Adapters
{
	internal class SegmentedViewModelCreatedEventArgs
	{
		public SegmentedViewModelCreatedEventArgs(IMvxViewModel viewModel)
		{
			ViewModel = viewModel;
		}

		public IMvxViewModel ViewModel { get; }
	}
}
