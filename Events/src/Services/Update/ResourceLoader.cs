/*
 * Queues groups of remote files, then on Start hands each file that has a remote URL to the
 * lazy-load image service in one committed transaction, saving it under a path from the
 * conference's resources. Each handed-over file raises a shared counter and each completion
 * callback lowers it; AllTasksCompleted is raised when the counter returns to zero, or straight
 * from Start when no file has a URL. Tasks and the handler have to be in place before Start, since
 * Start drains the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.Data.Domain;
using MvvmCross.Platform;
using Events.Services.LazyLoad;
using Events.Services.LazyLoad.Loaders;
using Events.Utils;
using Events.Logging;

namespace Events.Services.Update
{
    public sealed class ResourceLoader
    {
        private readonly ConferenceContext _context;
        private readonly EVResources _resource;
        /// <summary>
        /// Resolved from the Mvx container when each loader is built.
        /// </summary>
        private readonly ILazyLoadImageService _loaderService = Mvx.Resolve<ILazyLoadImageService>();
        private readonly Queue<LoadTask> _tasks = new Queue<LoadTask>();
        private readonly ILogger _logger;

        /// <summary>
        /// Downloads queued but not yet finished; reaching zero raises AllTasksCompleted.
        /// </summary>
        private int _tasksToComplete;
        private volatile object _taskCountLocker = new object();

        /// <summary>
        /// One AddResourceTask call; Priority, Force and PutToCache are passed unchanged to the
        /// service for every file in the group.
        /// </summary>
        private class LoadTask
        {
            public IEnumerable<RemoteFile> Files;
            public int Priority;
            public bool Force;
            public bool PutToCache;
        }

        public ResourceLoader(ConferenceContext context)
        {
            _context = context;
            _resource = EVResources.GetResource(_context);
            _logger = LoggerFactory.Create<ResourceLoader>();
        }

        public event EventHandler AllTasksCompleted;


        /// <summary>
        /// Files is stored as given and enumerated later, once in Start's count and again in
        /// DownloadFiles.
        /// </summary>
        public void AddResourceTask(IEnumerable<RemoteFile> files, int priority, bool force = false, bool putToCache = false)
        {
            lock (_tasks)
            {
                _tasks.Enqueue(new LoadTask { Files = files, Priority = priority, Force = force, PutToCache = putToCache });
            }
        }

        public void Start()
        {
            _logger.Debug("ResourceLoader started");
            // Counting restarts at zero on each Start.
            _tasksToComplete = 0;
            // Counts tasks with at least one file that has a remote URL; files with blank URLs
            // are skipped later.
            int total = _tasks.Count(t=>t.Files.Any(f => !String.IsNullOrWhiteSpace(f.RemoteUrl)));
            if (total == 0)
            {
                _logger.Debug("Nothing to download");
                NotifyAllTasksCompleted();
                // without it they will never be triggered
                return;
            }
            // All downloads are queued in one service transaction and committed together.
            using (var updateScope = _loaderService.BeginTransaction())
            {
                lock (_tasks)
                {
                    // Draining empties the queue, so a second Start with no new tasks finds a
                    // total of zero and raises the event at once.
                    while (_tasks.Count > 0)
                    {
                        DownloadFiles(_tasks.Dequeue());
                    }
                }

                updateScope.Commit();
            }

        }

        private void DownloadFiles(LoadTask task)
        {
            // Files without a remote URL are skipped and never counted.
            foreach (RemoteFile file in task.Files.Where(f => !String.IsNullOrWhiteSpace(f.RemoteUrl)))
            {
                // Counted before the task is handed over, so its completion callback finds it
                // already counted.
                lock (_taskCountLocker)
                    _tasksToComplete++;
                _loaderService.AddLoadTask(file.RemoteUrl,
                                           _resource.GetFullPath(file.LocalName), 
                                           OnTaskComplete, 
                                           task.Priority, 
                                           task.Force, 
                                           task.PutToCache);
            }
        }

        /// <summary>
        /// Example: three files with URLs give a count of 3; the first two callbacks take it to 2
        /// and 1, and the third takes it to 0 and raises the event.
        /// </summary>
        private void OnTaskComplete(object sender, EventArgs args)
        {
            lock (_taskCountLocker)
            {
                _tasksToComplete--;
                // Fires once, when the last queued download finishes.
                if (_tasksToComplete == 0)
                {
                    NotifyAllTasksCompleted();
                }                
            }
            _logger.Debug("Task \"{0}\" completed; tasksToComplete={1}", (sender as Loader).LocalPath, _tasksToComplete);
        }

        private void NotifyAllTasksCompleted()
        {
            _logger.Debug("All tasks completed");
            // Copied to a local so the null check and the call see the same handler.
            var handler = AllTasksCompleted;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
