using MvvmCross.Core.ViewModels;

namespace Events.Components
{
    public interface IViewModelPresentationContract
    {
        /// <summary>
        /// Null when the component's screen needs no presentation parameters.
        /// </summary>
        MvxBundle PresentationBundleForComponent<T>(T component) where T : UIComponent;
    }
}
