/*
 * One load of a url to a local path; it can sit in a priority queue, can be started, and raises
 * Completed.
 */
using System;
using Events.Utils;
 
namespace Events.Services.LazyLoad.Loaders
{
    public interface ILoader : IPriorityQueueNode
    {
	    string Url { get; }
        string LocalPath { get; }
        bool ForceDownload { get; }

        void Start();

        event EventHandler Completed;
    }
}
