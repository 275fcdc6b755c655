/*
 * Keeps a keyed registry of download tasks while they run, leaving the creation of tasks to
 * subclasses. SetTask subscribes to a task's completed, failed and canceled events and stores the
 * task under its key, replacing any earlier entry. When any of those events fires, the shared
 * handler removes the key that maps to that task and unsubscribes all three handlers, so GetTask
 * returns null from then on. All access to the dictionary goes through one lock object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Events.Services.Download
{
    public abstract class BaseDownloadTaskFactory : IDownloadTaskFactory
    {
        public abstract IDownloadAsyncTask CreateTask( String url, String fileName );

        private readonly Dictionary<string, IDownloadAsyncTask> _dictionary = new Dictionary<string, IDownloadAsyncTask>();

        private readonly object _sync = new Object();

        public void SetTask( String key, IDownloadAsyncTask task )
        {
            lock( _sync )
            {
                // A task that is replaced under the same key keeps its subscriptions. When it
                // later finishes, the lookup below finds no key for it, and the handler only
                // unsubscribes it.
                task.Completed += Task_OnCompleted;
                task.Failed += Task_OnCompleted;
                task.Canceled += Task_OnCompleted;

                if( _dictionary.ContainsKey( key ) )
                {
                    _dictionary[ key ] = task;
                }
                else
                {
                    _dictionary.Add( key, task );
                }
            }
        }

        public IDownloadAsyncTask GetTask( String key )
        {
            lock( _sync )
            {
                // A key that was never set, or whose task has finished, yields null.
                return _dictionary.ContainsKey( key ) ? _dictionary[ key ] : null;
            }
        }

        private void Task_OnCompleted( object sender, EventArgs e )
        {
            lock( _sync )
            {
                // This is a linear search by reference over all entries, because the event carries
                // only the sender and not the key.
                var key = _dictionary.Keys
                              .FirstOrDefault( k => _dictionary[ k ] == sender );
                if( key != null )
                {
                    _dictionary.Remove( key );
                }
                var task = ( IDownloadAsyncTask ) sender;
                task.Completed -= Task_OnCompleted;
                task.Failed -= Task_OnCompleted;
                task.Canceled -= Task_OnCompleted;
            }
        }
    }
}
