/*
 * Builds the preview endpoint for a conference. It picks server settings from the bundle's server
 * mode, then replaces the base URI's path with api/events/preview followed by the conference id.
 */
namespace Events.Services
{
    using AppSettings;
    using Data.DTO;
    using global::System;
    using Services.ServerConfig;

    [IOC.Implementation(Scope = IOC.Scope.Prototype)]
    internal sealed class ConferencePreviewResolver : IConferencePreviewResolver
    {
        public ConferencePreviewResolver(Logging.ILogger logger)
        {
        }

        Uri IConferencePreviewResolver.ResolveUri(ConferenceStartupBundle startupBundle)
        {
            var serverSettings = ServerSettings.Create(serverMode: startupBundle.ServerMode);
            Uri baseUri = serverSettings.BaseUri;
            UriBuilder builder = new UriBuilder(baseUri);
            // For ConferenceId 42 the path becomes api/events/preview/42 on the base host for that
            // mode, and the base URI's query is kept.
            builder.Path = string.Format("api/events/preview/{0}", startupBundle.ConferenceId);
            return builder.Uri;
        }
    }
}
