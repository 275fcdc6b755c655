using System;
using System.Threading;
using Events.AppSettings;
using Events.Data.DTO;
using Events.Utils;
using MvvmCross.Platform;

namespace Events.ViewModels
{
    public partial class OpenConferenceViewModel
    {
        /// <summary>
        /// Downloads and opens the conference of the description, then shows its first screen and
        /// raises LoadingCompleted. A failure shows the network alert and keeps this screen;
        /// CancelLoading stops the download without an alert.
        /// </summary>
        private async void LoadConference()
        {
            _cancellationSource = new CancellationTokenSource();
            IsDownloading = true;
            try
            {
                var bundle = new ConferenceStartupBundle
                {
                    ConferenceId = _conferenceDescription.Id,
                    IsPreview = false,
                    ServerMode = Mvx.Resolve<IAppSettings>().ServerMode
                };

                await OpenConferenceHelper.Create().OpenConference(bundle, _conferenceDescription, false, _cancellationSource.Token);

                NavigateNextPage(_conferenceDescription.Id);
                LoadingCompleted?.Invoke(this, EventArgs.Empty);
            }
            catch (OperationCanceledException)
            {
                _logger.Debug("Conference loading was cancelled");
            }
            catch (Exception ex)
            {
                ProcessDownloadError(ex);
            }
            finally
            {
                IsDownloading = false;
            }
        }
    }
}
