/*
 * Builds the values handed out through a JavaScript-facing API. These are the user's additional
 * JSON for a conference, small JObjects with app and conference settings, the API version string,
 * and a navigation bundle for opening a URL in a web view. The new web view copies its display
 * settings from the view model that asks for it.
 */
using System;
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json.Linq;
using Events.AppSettings;
using Events.Services.Login;
using Events.ViewModels;
using Events.Conference;
using Events.Components.Impl;

namespace Events.Services
{
    public sealed class JavascriptCommonAPI
    {
        /// <summary>
        /// Fixed API version; SdkVersion reports it as "2.0".
        /// </summary>
        private static readonly Version _apiVersion = new Version(2, 0);

        private readonly ILoginService _loginService;

        public JavascriptCommonAPI(ILoginService loginService)
        {
            _loginService = loginService;
        }

        public JObject GetUserAdditionalInfo(int conferenceId)
        {
            var userInfo = _loginService.UserInfo(conferenceId);
            // Returns null when no user is stored for the conference or when the stored user has
            // no additional info.
            return userInfo?.Additional;
        }

        public JObject AppSettings(IAppSettings appSettings)
        {
            return new JObject
            {
                { "id", appSettings.ApplicationId }
            };
        }

        public JObject ConferenceSettings(IConference conference)
        {
            return new JObject
            {
                { "id", conference.Id },
                { "color", conference.Settings.ConferenceColor }
            };
        }

        public IMvxBundle CreateWebViewParameters(UniversalWebViewModel fromViewModel, string url, bool presentModal)
        {
            if (String.IsNullOrEmpty(url))
            {
                throw new ArgumentException("Invalid value. URL cannot be null or empty", "url");
            }

            var resource = WebViewResource.FromUri(new UriBuilder(url).Uri);
            string title = String.Empty;
            // The analytics title is the raw URL with a prefix, for example "Web-view
            // example.com".
            string posthitsEventTitle = $"Web-view {url}";
            bool navigationEnabled = fromViewModel.NavigationEnabled;
            string barTintColor = fromViewModel.TintColor;
            bool bounces = fromViewModel.IsBounces;

            // Tint colour, bounce and navigation flags come from the calling view model, and
            // presentModal picks the Modal or Stack image type.
            var parameters = UniversalWebViewModel.CreateViewModelParametersBundle
                (resource, title, barTintColor, bounces, navigationEnabled, null,
                    presentModal ? WebViewImageType.Modal : WebViewImageType.Stack, true, posthitsEventTitle);
            return parameters;
        }

        public string SdkVersion
        {
            get
            {
                return _apiVersion.ToString();
            }
        }
    }
}
