/*
 * Declares a presenter that maps view-model types to component containers, removes or clears them,
 * and hears when the menu hides.
 */
using System;

namespace Events.Components.CustomNavigation
{
    public interface ICustomPresenter
    {

        void Register(Type viewModelType, IComponentContainer host);

        void Unregister(IComponentContainer host);

        void ClearHosts();

        void MenuHidden();

    }
}
