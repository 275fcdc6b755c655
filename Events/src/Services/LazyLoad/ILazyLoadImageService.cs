/*
 * Queues image loads from a url to a local path, with an optional handler, a priority of 1 by
 * default, and force and cache flags; BeginTransaction returns a disposable transaction with a
 * Commit.
 */
using System;
using Events.Services.LazyLoad.Loaders;

namespace Events.Services.LazyLoad
{
    public interface ILazyLoadImageService
    {
        void AddLoadTask(string url, string localPath, EventHandler completeHandler = null, int priority = 1, bool force = false, bool putToCache = false);
        ILoaderTransaction BeginTransaction();
    }

    public interface ILoaderTransaction : IDisposable
    {
        void Commit();
    }
}
