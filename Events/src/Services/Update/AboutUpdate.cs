/*
 * Works out which files to download for the conference's about section. It reads the about
 * description component from the current conference's settings. It then queues that component's
 * background image and an about.html taken from the base update URI into a ResourceLoader for the
 * given context. CanUpdate is fixed at true and Apply only writes a log line, so all the real work
 * is in GetResourceLoader.
 */
using System;
using System.Collections.Generic;
using Events.Components.Impl;
using Events.Conference;
using Events.Data.Domain;
using Events.DAL.Repository;
using Events.Logging;
using Events.Services.Settings.Strategies;
using Events.Utils;

namespace Events.Services.Update
{
    internal sealed class AboutUpdate : IUpdate
    {
        private readonly IConferenceManager _conferenceManager;
        private readonly ILogger _logger;

        public AboutUpdate(IConferenceManager conferenceManager, ILogger logger)
        {
            _conferenceManager = conferenceManager;
            _logger = logger;
        }

        public bool CanUpdate
        {
            get { return true; }
        }

        public void Apply(IUnitOfWork session)
        {
            _logger.Info("Apply");
        }

        public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
        {
            // The conference comes from the manager's CurrentConference at call time, not from the
            // passed context.
            var conference = _conferenceManager.CurrentConference;
            var aboutDescriptionComponent = conference.Settings.GetComponent<AboutDescriptionComponent>();
            // Without the about component the caller gets a null loader rather than an empty one,
            // so callers have to handle null.
            if (aboutDescriptionComponent == null)
            {
                _logger.Debug("There is no about component at settings. Exit from GetResourceLoader.");
                return null;
            }

            var remoteFiles = new List<RemoteFile>();
            var backgroundFileRemoteUrl = GetBackgroundPath(aboutDescriptionComponent);
            // A null or empty background path just leaves out the background file, and the HTML
            // file is still queued.
            if (!string.IsNullOrEmpty(backgroundFileRemoteUrl))
            {
                remoteFiles.Add(new RemoteFile
                {
                    RemoteUrl = backgroundFileRemoteUrl, 
                    LocalName = "about_background"
                });
            }

            var htmlFileRemoteUrl = GetHtmlFilePath(baseUpdateUri);
            if (!string.IsNullOrEmpty(htmlFileRemoteUrl))
            {
                remoteFiles.Add(new RemoteFile  
                {
                    RemoteUrl =  htmlFileRemoteUrl, 
                    LocalName = "about.html"
                });
            }
            
            var result = new ResourceLoader(context);
            // Both files go into one task at original image size. If both URLs are empty, the
            // loader is still built with an empty file list.
            result.AddResourceTask(remoteFiles, ImageSizeContext.Original, true, false);
            return result;
        }

        private static string GetBackgroundPath(AboutDescriptionComponent aboutComponent)
        {
            return aboutComponent.BackgroundPath;
        }

        private static string GetHtmlFilePath(Uri baseUpdateUri)
        {
            // The file name is appended through UriUtils.AppendPath, and the absolute string form
            // of the resulting URI is what gets downloaded.
            return UriUtils.AppendPath(baseUpdateUri, "about.html").AbsoluteUri;
        }
    }
}
