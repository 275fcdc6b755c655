/*
 * Creates download tasks and tracks running ones by key under one lock. A task from CreateTask is
 * tracked only once SetTask is called, which subscribes to its Completed, Failed and Canceled
 * events. The first of these to fire removes the task and unsubscribes all three, after which
 * GetTask returns null for that key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Events.Services.Download
{
	public class DownloadTaskFactory : IDownloadTaskFactory
	{
		private readonly Dictionary<string, IDownloadAsyncTask> _dictionary = new Dictionary<string, IDownloadAsyncTask>();

		private readonly object _sync = new object();

		public void SetTask(string key, IDownloadAsyncTask task)
		{
			lock (_sync)
			{
				task.Completed += Task_OnCompleted;
				task.Failed += Task_OnCompleted;
				task.Canceled += Task_OnCompleted;
				if (_dictionary.ContainsKey(key))
				{
					_dictionary[key] = task;
				}
				else
				{
					_dictionary.Add(key, task);
				}
			}
		}

		public IDownloadAsyncTask GetTask(string key)
		{
			lock (_sync)
			{
				return _dictionary.ContainsKey(key) ? _dictionary[key] : null;
			}
		}

		private void Task_OnCompleted(object sender, EventArgs e)
		{
			lock (_sync)
			{
				// Matches by reference, so a task already replaced under its key is not found here
				// and the newer entry stays.
				string key = _dictionary.Keys.FirstOrDefault(k => _dictionary[k] == sender);
				if (key != null)
				{
					_dictionary.Remove(key);
				}

				var task = (IDownloadAsyncTask)sender;
				task.Completed -= Task_OnCompleted;
				task.Failed -= Task_OnCompleted;
				task.Canceled -= Task_OnCompleted;
			}
		}

		public IDownloadAsyncTask CreateTask(string url, string fileName)
		{
			return new DownloadAsyncTask(fileName, url);
		}
	}
}
