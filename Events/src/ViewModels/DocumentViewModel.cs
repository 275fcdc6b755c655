/*
 * Manages one downloadable document: shows its type, size and download state, downloads it to a
 * temporary file, moves the finished file to its permanent name and opens it. Init must run after
 * construction, because it sets the model, logger and paths that almost every member uses. It also
 * reattaches to a download that the shared task factory still reports as running for the same URL.
 * ClickCommand starts a download or opens the file, and CancelCommand stops it. Task events drive
 * State and Progress and lead to cleanup, the move and an automatic open. All files live in the
 * store's Documents folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;
using Events.Analytics;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using Events.Logging;
using Events.Net.Reachability;
using Events.PlatformBridge;
using Events.Services;
using Events.Services.Download;
using Events.Services.MobileServiceSync;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;

namespace Events.ViewModels
{
    public class DocumentViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared by every instance with a concurrency level of one, so temporary-to-permanent file
        /// moves run one after another across all documents.
        /// </summary>
        private static readonly TaskFactory _limitedTaskFactory = new TaskFactory(
            new LimitedConcurrencyLevelTaskScheduler(1));

        /// <summary>
        /// A download goes from Idle to InProgress, then through Stopping back to Idle on
        /// completion, failure or cancel; only Idle enables ClickCommand and only InProgress
        /// enables CancelCommand.
        /// </summary>
        public enum DownloadStates
        {
            Idle,
            InProgress,
            Stopping
        }

        private string _nativePath;
        private string _tmpFileName;

        private ILogger _logger;
        private IDownloadAsyncTask _currentTask;
        /// <summary>
        /// Serialises folder creation for this instance only; other instances use their own lock.
        /// </summary>
        private readonly object _folderLock = new object();

        protected DocumentEntity _model;

        protected readonly IDownloadTaskFactory _downloadTaskFactory;
        protected readonly IMvxFileStore _fileStore;
        protected readonly IFileOpenService _fileOpenService;
        protected readonly IAnalyticsService _analiticsService;
        protected readonly INetworkReachability _networkReachability;
        protected readonly IAlertService _alertService;
        private readonly IUserEventsSyncService _userEventsService;
        private readonly IDeviceIdService _deviceIdService;
        private readonly IConferenceManager _conferenceManager;

        public DocumentViewModel(
            IDownloadTaskFactory downloadTaskFactory, 
            IMvxFileStore fileStore, 
            IFileOpenService fileOpenService, 
            IAnalyticsService analiticsService, 
            INetworkReachability networkReachability, 
            IAlertService alertService, 
            IUserEventsSyncService userEventsService,
            IDeviceIdService deviceIdService,
            IConferenceManager conferenceManager)
        {
            _downloadTaskFactory = downloadTaskFactory;
            _fileStore = fileStore;
            _fileOpenService = fileOpenService;
            _analiticsService = analiticsService;
            _networkReachability = networkReachability;
            _alertService = alertService;
            _userEventsService = userEventsService;
            _deviceIdService = deviceIdService;
            _conferenceManager = conferenceManager;
        }

        public virtual void Init(DocumentEntity model)
        {
            _logger = LoggerFactory.Create(string.Format("{0}({1})", nameof(DocumentViewModel), model.Name));
            _model = model;

            // For Id 7 and FileName "a.pdf" this gives "7_a.pdf.tmp"; the id prefix keeps
            // documents with the same file name apart.
            _tmpFileName = string.Format("{0}_{1}.tmp", _model.Id, _model.FileName);
            _nativePath = _fileStore.NativePath("Documents");
            InitCurrentFileState();
        }

        /// <summary>
        /// A task the factory still holds for this URL and that is still running, for example one
        /// started by an earlier view model for the same document, is reattached instead of
        /// restarted; otherwise any leftover temporary file from an unfinished download is deleted.
        /// </summary>
        private void InitCurrentFileState()
        {
            var task = _downloadTaskFactory.GetTask(UrlPath);
            if (task != null && task.InProgress)
            {
                _logger.Info("Init: Set saved DownloadAsyncTask");
                StartDownloadIfNeeded(task);
            }
            else if (_fileStore.Exists(FullPath(_tmpFileName)))
            {
                _logger.Info("Init: RemoveTemporaryFiles");
                RemoveTemporaryFiles();
            }
        }

        public string Name { get { return _model.Name; } }
        public string UrlPath { get { return _model.UrlPath; } }

        public virtual string Extension
        {
            // Lowercased text after the last dot, e.g. "Report.PDF" gives "pdf"; empty when
            // FileName is null or has no usable extension.
            get { return _model.FileName == null ? string.Empty : GetExtensionWithoutDot(_model.FileName).ToLower(); }
        }

        /// <summary>
        /// With Extension "pdf" this yields "res:ic_files_pdf"; an empty extension yields
        /// "res:ic_files_".
        /// </summary>
        public string Thumbnail { get { return string.Format("res:ic_files_{0}", Extension); } }

        public string FileAdditionalInfo
        {
            get { return IsDownloaded ? Strings.ShowDocument : FileSizeToString(_model.ExpectedSize); }
        }

        /// <summary>
        /// Checked against the file store on every read rather than cached, which is why completion
        /// raises change notifications for it and for FileAdditionalInfo.
        /// </summary>
        public bool IsDownloaded { get { return _fileStore.Exists(FullPath(GetUniqueName(_model))); } }

        private DownloadStates _state;
        public DownloadStates State
        {
            get { return _state; } 
            set
            {
                if (_state != value)
                {
                    _state = value;
                    // Both command getters build a new MvxCommand whose CanExecute depends on
                    // State, so raising their names makes bindings fetch fresh commands with the
                    // updated enabled state.
                    RaisePropertyChanged(() => State);
                    RaisePropertyChanged(() => ClickCommand);
                    RaisePropertyChanged(() => CancelCommand);
                }
            }
        }

        private int _progress;
        public int Progress
        {
            get { return _progress; } 
            set
            {
                if (_progress != value)
                {
                    _progress = value;
                    RaisePropertyChanged(() => Progress);
                } 
            }
        }

        public ICommand ClickCommand
        {
            get
            {
                return new MvxCommand(() => StartDownloadingOrShowDocument(), () => State == DownloadStates.Idle);
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new MvxCommand(() => Cancel(), () => State == DownloadStates.InProgress);
            }
        }

        /// <summary>
        /// Does nothing while a download is in progress or stopping and the file is absent; the
        /// download path first checks reachability and alerts when there is no connection.
        /// </summary>
        protected virtual void StartDownloadingOrShowDocument()
        {
            if (!IsDownloaded && State == DownloadStates.Idle)
            {
                var networkStatus = _networkReachability.InternetConnectionStatus;
                if (networkStatus == NetworkStatus.NotReachable)
                {
                    _alertService.Show(string.Empty, Strings.Error_failedDownload);
                    return;
                }

                _analiticsService.TrackDocumentDownloadStartedEvent(_model.Name ?? string.Empty);
                EnsureDocumentsFolderExists();

                var filePath = FullPath(_tmpFileName);
                var task = _downloadTaskFactory.CreateTask(UrlPath, filePath);
                // Registering the task under its URL lets a later Init for the same document find
                // it and reattach.
                _downloadTaskFactory.SetTask(UrlPath, task);
                StartDownloadIfNeeded(task);
            }
            else if (IsDownloaded)
            {
                OpenFile(_model);
            }
        }

        /// <summary>
        /// Events are subscribed before loading starts so no progress or completion is missed; a
        /// reattached task that is already running is not loaded again.
        /// </summary>
        private async void StartDownloadIfNeeded(IDownloadAsyncTask task)
        {
            _currentTask = task;
            
            State = DownloadStates.InProgress;
            
            Subscribe(_currentTask);
            
            if (!_currentTask.InProgress)
            {
                await _currentTask.LoadAsync();
            }
        }

        async private void Cancel()
        {
            _analiticsService.TrackDocumentDownloadCancelledEvent(_model.Name ?? string.Empty);
            _logger.Debug("Cancel requested");
            // Stopping disables both commands while cancellation is awaited, and unsubscribing
            // first keeps the task's Failed or Completed events from reaching this instance's
            // handlers.
            State = DownloadStates.Stopping;
            Unsubscribe(_currentTask);
            await _currentTask.CancelAsync();
            // Partial data is deleted and state reset so the next click starts a fresh download.
            RemoveTemporaryFiles();
            _currentTask = null;
            State = DownloadStates.Idle;
            Progress = 0;
            _logger.Info("Download canceled");
        }

        /// <summary>
        /// Set from DocumentListViewModel.SetGoneFromScreen; when true, failures raise no alert and
        /// completed files are not opened automatically.
        /// </summary>
        internal bool GoneFromScreen { get; set; }

        private void Subscribe(IDownloadAsyncTask task)
        {
            task.Completed += OnDownloadComplete;
            task.Failed += OnDownloadFailed;
            task.ProgressChanged += OnDownloadProgressChanged;
        }

        private void Unsubscribe(IDownloadAsyncTask task)
        {
            task.Completed -= OnDownloadComplete;
            task.Failed -= OnDownloadFailed;
            task.ProgressChanged -= OnDownloadProgressChanged;            
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgressEventArgs e)
        {
            // A reported fraction of 0.456 becomes 45; the cast truncates.
            Progress = (int)(e.Progress * 100);
        }

        /// <summary>
        /// Mirrors Cancel's cleanup, then alerts only while the list is still on screen.
        /// </summary>
        private void OnDownloadFailed(object sender, DownloadErrorEventArgs e)
        {
            _logger.Error("Download failed! Exception: " + e.GetException());
            State = DownloadStates.Stopping;
            Unsubscribe(sender as IDownloadAsyncTask);

            RemoveTemporaryFiles();
            _currentTask = null;
            State = DownloadStates.Idle;
            Progress = 0;
            if (!GoneFromScreen)
            {
                _alertService.Show(string.Empty, Strings.Error_failedDownload);                
            }
        }

        async private void OnDownloadComplete(object sender, EventArgs e)
        {
            _logger.Info("Download completed");
            State = DownloadStates.Stopping;
            Unsubscribe(sender as IDownloadAsyncTask);
                
            try
            {
                // ConfigureAwait(false) lets the rest of the handler continue without returning to
                // the captured context.
                await MoveTemporaryFileAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // A failed move is only logged; state returns to Idle with no alert to the user.
                _logger.Error("Moving downloaded file failed! Exception: " + ex);
                State = DownloadStates.Idle;
                Progress = 0;
                return;
            }

            State = DownloadStates.Idle;
            Progress = 0;

            RaisePropertyChanged(() => IsDownloaded);
            RaisePropertyChanged(() => FileAdditionalInfo);

            // The loaded event is sent without awaiting, then the file opens only if the list is
            // still on screen.
            var userEvent = new UserEventsBuilder(_deviceIdService.DeviceId, _conferenceManager.CurrentConference).BuildDocumentLoadedEvent(_model.Name);
            _userEventsService.SendUserEventAsync(userEvent);
            if(!GoneFromScreen)
            {
                OpenFile(_model);
            }
        }

        private void EnsureDocumentsFolderExists()
        {
            lock (_folderLock)
            {
                _fileStore.EnsureFolderExists(_nativePath);
            }
        }

        private void OpenFile(DocumentEntity document)
        {
            TrackDocumentOpened(document.Name);
            _fileOpenService.OpenFile(FullPath(GetUniqueName(document)), document.Name);
        }

        /// <summary>
        /// Every path, temporary or permanent, lives in the store's Documents folder resolved in
        /// Init.
        /// </summary>
        private string FullPath(string fileName) 
        {
            return _fileStore.PathCombine(_nativePath, fileName);
        }

        private void RemoveTemporaryFiles()
        {
            // Deletes only this document's temporary file; a missing file is just logged.
            var path = FullPath(_tmpFileName);
            if (_fileStore.Exists(path))
            {
                _fileStore.DeleteFile(path);
                _logger.Debug("Removed temp file: {0}", path);
            }
            else
            {
                _logger.Debug("Temporary file {0} not found!", path);
            }
        }

        private Task MoveTemporaryFileAsync()
        {
            // Runs on the single-slot scheduler; when the temporary file exists, its bytes are
            // copied to the permanent name in 4096-byte chunks and the temporary file is deleted,
            // otherwise nothing happens.
            return _limitedTaskFactory.StartNew(() => 
            {
                var tmpFilePath = FullPath(_tmpFileName);
                var uniqueFilePath = FullPath(GetUniqueName(_model));
                if (_fileStore.Exists(tmpFilePath))
                {
                    _fileStore.TryReadBinaryFile(tmpFilePath, @in =>
                        {
                            _fileStore.WriteFile(uniqueFilePath, @out => @in.CopyTo(@out, 4096));
                            return true;
                        });
                    _fileStore.DeleteFile(FullPath(_tmpFileName));
                }
	        });
        }

        protected void TrackDocumentOpened(string name)
        {
            // Sends the opened event to the user-events service without awaiting and records
            // analytics, substituting an empty name for null.
            var userEvent = new UserEventsBuilder(_deviceIdService.DeviceId, _conferenceManager.CurrentConference).BuildDocumentOpenedEvent(name);
            _userEventsService.SendUserEventAsync(userEvent);
            _analiticsService.TrackDocumentOpenedEvent(name ?? string.Empty);
        }

        protected string GetExtensionWithoutDot(string filePath)
        {
            // Needs at least one character after the last dot: "a.pdf" gives "pdf", while "a." and
            // "a" give an empty string.
            var dotPosition = filePath.LastIndexOf('.');
            if (dotPosition >=0 && dotPosition < filePath.Length-1)
            {
                return filePath.Substring(dotPosition + 1);
            }
            return string.Empty;
        }

        /// <summary>
        /// Whole units by integer division, with no suffix for bytes: 500 gives "500", 2048 gives
        /// "2 KB", 5000000 gives "4 MB".
        /// </summary>
        protected string FileSizeToString(long fileSize) 
        {
            var postfix = string.Empty;
            int size = 0;

            if (fileSize < 1024) 
            {
                size = (int)fileSize;
            } 
            else if (fileSize < 1048576) 
            {
                size = (int)(fileSize / 1024);
                postfix = " KB";
            }
            else if (fileSize < 1073741824) 
            {
                size = (int)(fileSize / 1048576);
                postfix = " MB";
            }
            

            return string.Format("{0}{1}", size, postfix);
        }

        /// <summary>
        /// The permanent file name is the id plus FileName, with the URL's extension added when it
        /// differs case-insensitively from FileName's: Id 7, FileName "guide" and a UrlPath ending
        /// "guide.pdf" give "7_guide.pdf", while FileName "guide.PDF" gives "7_guide.PDF".
        /// </summary>
        private string GetUniqueName(DocumentEntity entity)
        {
            var urlPathExtension = System.IO.Path.GetExtension(entity.UrlPath);
            var fileNameExtension = System.IO.Path.GetExtension(entity.FileName);
            string uniqueName = null;

            if (string.Compare(urlPathExtension, fileNameExtension, StringComparison.OrdinalIgnoreCase) == 0)
            {
                uniqueName = string.Format("{0}_{1}", entity.Id, entity.FileName);
            }
            else
            {
                uniqueName = string.Format("{0}_{1}{2}", entity.Id, entity.FileName, urlPathExtension);
            }

            return uniqueName;
        }
    }
}
