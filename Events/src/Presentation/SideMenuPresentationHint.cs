/*
 * Presentation hint carrying a requested side menu state and an optional action. Both are set once
 * in the constructor and are read by whichever presenter handles the hint.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Presentation
{
    public class SideMenuPresentationHint : MvxPresentationHint
    {
        public SideMenuPresentationHint (SideMenuStateRequest request, System.Action action)
        {
            StateRequest = request;
            StateChangedAction = action;
        }

        public SideMenuStateRequest StateRequest { get; private set; }

        public System.Action StateChangedAction { get; private set; }
    }
}
