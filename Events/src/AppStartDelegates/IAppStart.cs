using MvvmCross.Core.ViewModels;

namespace Events.AppStartDelegates
{
    /// <summary>
    /// The app start registered with MvvmCross; it can also give the first request without showing
    /// it, for platform code that starts the first screen itself.
    /// </summary>
    public interface IAppStart : IMvxAppStart, IDefaultViewModelResolver
    {
        MvxViewModelRequest GetStartRequest(object hint = null);
    }
}
