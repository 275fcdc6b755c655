/*
 * Decides how an attachment is opened. Links ending in .html or .htm, and links whose type the
 * file-open service does not support, are shown in an in-app web view. Everything else goes
 * through the base document download path. IsFile drives both that choice and the reported
 * Extension.
 */
namespace Events.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using Events.Analytics;
    using Events.Components;
    using Events.Components.Impl;
    using Events.Net.Reachability;
    using Events.PlatformBridge;
    using Events.Services;
	using Events.Services.Download;
	using Events.Services.MobileServiceSync;
	using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
	using MvvmCross.Plugins.File;

    public class AttachmentViewModel : DocumentViewModel
    {
        protected readonly ISystemServices _systemServices;

        public AttachmentViewModel(IDownloadTaskFactory downloadTaskFactory, IMvxFileStore fileStore, IFileOpenService fileOpenService,
            IAnalyticsService analiticsService, INetworkReachability networkReachability, IAlertService alertService,
            ISystemServices systemServices, IUserEventsSyncService userEventsService, IDeviceIdService deviceIdService, IConferenceManager conferenceManager)
            : base(downloadTaskFactory, fileStore, fileOpenService, analiticsService, networkReachability, alertService, userEventsService, deviceIdService, conferenceManager)
        {
            _systemServices = systemServices;
        }

        public override string Extension
        {
            // Empty for web pages and unsupported types, so only files handled by the download
            // path report an extension.
            get { return _model.UrlPath != null && IsFile ? GetExtensionWithoutDot(_model.UrlPath) : string.Empty; }
        }

        public bool IsFile { get
        {
            // Example: "Agenda.HTM" gives ".HTM", which matches ".htm" when case is ignored, so
            // IsFile is false. "deck.pdf" passes the loop, and the file-open service decides.
            string fileExtension = Path.GetExtension(_model.UrlPath);

            if (!string.IsNullOrEmpty(fileExtension))
            {
                foreach (var notFileExtension in _notFileExtensions)
                {
                    if (string.Compare(notFileExtension, fileExtension, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return false;
                    }
                }
            }

            return _fileOpenService.IsFileSupported(_model.UrlPath);
        } }

        /// <summary>
        /// These extensions are always treated as web pages, whatever the file-open service says.
        /// </summary>
        private readonly ReadOnlyCollection<string> _notFileExtensions = new ReadOnlyCollection<string>(new[] {".html", ".htm"});

        protected override void StartDownloadingOrShowDocument()
        {
            if (!IsFile)
            {
                TrackDocumentOpened(_model.Name);
                var conferenceManager = Mvx.Resolve<IConferenceManager>();
                var color = conferenceManager.CurrentConference.Settings.ConferenceColor;
                // UriKind.Absolute makes the Uri constructor throw UriFormatException for a
                // relative UrlPath. The web view gets the conference colour and a back button on
                // the left.
                var param = UniversalWebViewModel.CreateViewModelParametersBundle(WebViewResource.FromUri(new Uri(_model.UrlPath, UriKind.Absolute)), _model.Name, color, false, false, defaultLeftImageType: WebViewImageType.Back);
                this.ShowViewModel<UniversalWebViewModel>(param);
            }
            else
            {
                base.StartDownloadingOrShowDocument();
            }
        }
    }
}
