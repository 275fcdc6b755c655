/*
 * Launches the app straight into the first conference. Start builds its request through
 * GetStartRequest and passes it to the inherited view dispatcher; the hint is forwarded but never
 * used.
 */
using Events.Components;
using MvvmCross.Core.ViewModels;

namespace Events.AppStartDelegates
{
    internal sealed class BrandedAppStart : BaseEventAppStart
    {
        public BrandedAppStart(IComponentManager componentManager, IConferenceManager conferenceManager) :
            base(componentManager, conferenceManager)
        {
        }

        public override void Start(object hint = null)
        {
            var request = GetStartRequest( hint );
            ViewDispatcher.ShowViewModel( request );
        }

        public override MvxViewModelRequest GetStartRequest(object hint = null)
        {
            // Any hint is ignored, so every launch opens the same first-conference request.
            return FirstConferenceViewModelRequest();
        }

        public override System.Type DefaultViewModelType
        {
            get
            {
                return typeof( ViewModels.MainMenuViewModel );
            }
        }
    }
}
