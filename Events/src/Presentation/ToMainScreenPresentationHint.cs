/*
 * Presentation hint asking to return to the main screen, carrying the view model to close, fixed
 * at construction.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Presentation
{
    public class ToMainScreenPresentationHint : MvxPresentationHint
    {
        public ToMainScreenPresentationHint(IMvxViewModel toClose)
        {
            ViewModelToClose = toClose;
        }
        public IMvxViewModel ViewModelToClose { get; }
    }
}
