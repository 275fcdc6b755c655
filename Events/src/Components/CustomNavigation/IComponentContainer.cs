/*
 * Declares a navigation host that shows or pops requested view models and shows menus, each call
 * returning a Boolean.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Components.CustomNavigation
{
    public interface IComponentContainer
    {
        bool Show(MvxViewModelRequest request, bool pop = false);
        
        bool Pop(MvxViewModelRequest request);

        bool ShowMenu(MvxViewModelRequest request);
    }
}
