/*
 * Registers a component named "Networking" that opens the universal web view model for the current
 * conference. It shows the networking page when the conference has a user and the networking login
 * page otherwise.
 */
using Events.Components.Util;
using Events.Utils;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.Components.Impl
{

    [Component ("Networking")]
    public sealed class NetworkingComponent : GenericXmlComponent
    {

        public NetworkingComponent ()
        {

        }

        protected override System.Type ViewModelType
        {
            get
            {
                return typeof (UniversalWebComponentViewModel);
            }
        }

        protected override MvxBundle Bundle
        {
            get
            {
                // Resolved on each read of Bundle, so the URL follows whichever conference is
                // current at that moment.
                var conferenceManager = Mvx.Resolve<IConferenceManager> ();

                var urlComposer = new NetworkingUriComposer (conferenceManager.CurrentConference);
                var conferenceId = conferenceManager.CurrentConference.Id;

                // If user is already logged in use this url, otherwise go to login screen
                var mainResource = conferenceManager.CurrentConference.User != null ?
                    urlComposer.Networking (conferenceId) :
                    urlComposer.NetworkingLogin (conferenceId);
    
                WebViewResource ulr = mainResource;
                // The arguments are positional; only the resource and Name vary with this
                // component, and the rest are fixed values.
                return UniversalWebViewModel.CreateViewModelParametersBundle (
                    ulr,
                    Name,
                    null,
                    false,
                    true,
                    Strings.Error_networkiEnreachableOnProfilePage,
                    WebViewImageType.Menu,
                    true,
                    "Personal account");
            }
        }
    }
}
