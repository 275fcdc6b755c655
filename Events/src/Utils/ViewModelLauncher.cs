/*
 * Holds one navigation request for TViewModel: a parameter bundle, an optional presentation bundle
 * and an optional requester. Calling Launch passes them to MvvmCross ShowViewModel, so a request
 * can be built in one place and shown later.
 */
using MvvmCross.Core.ViewModels;
using Events.PlatformBridge;
using Events.ViewModels;

namespace Events.Utils
{
    public sealed class ViewModelLauncher<TViewModel> : MvxNavigatingObject where TViewModel : IMvxViewModel
    {
        private readonly IMvxBundle _parametersBundle;
        private readonly IMvxBundle _presentationBundle;
        private readonly MvxRequestedBy _requestedBy;

        /// <summary>
        /// Both optional arguments default to null and are passed on as they are, with no checks.
        /// </summary>
        public ViewModelLauncher(IMvxBundle parametersBundle, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
        {
            _parametersBundle = parametersBundle;
            _presentationBundle = presentationBundle;
            _requestedBy = requestedBy;
        }

        public void Launch()
        {
            ShowViewModel<TViewModel>(_parametersBundle, _presentationBundle, _requestedBy);
        }
    }
}
