using MvvmCross.Core.ViewModels;

namespace Events.Navigation
{
    /// <summary>
    /// Presentation bundles read by the platform presenter.
    /// </summary>
    public static class PresentationFactory
    {
        /// <summary>
        /// Asks the presenter to show the view model modally, over the current screen.
        /// </summary>
        public static IMvxBundle CreateModal()
        {
            var bundle = new MvxBundle();
            bundle.Data.Add("NavigationType", "Modal");
            return bundle;
        }
    }
}
