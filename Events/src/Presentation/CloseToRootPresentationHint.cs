/*
 * An MvvmCross presentation hint whose only payload is the view model given at construction.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Presentation
{
    public sealed class CloseToRootPresentationHint : MvxPresentationHint
    {
        public CloseToRootPresentationHint(IMvxViewModel viewModel)
        {
            ViewModelToClose = viewModel;
        }

        public IMvxViewModel ViewModelToClose { get; }
    }
}
