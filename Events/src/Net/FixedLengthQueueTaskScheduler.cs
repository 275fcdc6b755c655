using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Events.Net
{
	/// <summary>
	/// Provides a task scheduler that ensures a maximum concurrency level while
	/// running on top of the ThreadPool and with a fixed length queue.
	/// </summary>
	[DebuggerTypeProxy(typeof (DebugView))]
	[DebuggerDisplay("Id={Id}, QueueLength={QueueLength}")]
	internal sealed class FixedLengthQueueTaskScheduler : TaskScheduler
	{
		/// <summary>
		/// Debug view for fixed length queue task scheduler.
		/// </summary>
		private sealed class DebugView
		{
			/// <summary>
			/// The fixed length queue task scheduler.
			/// </summary>
			private readonly FixedLengthQueueTaskScheduler _model;

			/// <summary>
			/// Initializes a new instance of the <see cref="FixedLengthQueueTaskScheduler.DebugView"/> class.
			/// </summary>
			/// <param name="model">The fixed length queue task scheduler.</param>
			public DebugView(FixedLengthQueueTaskScheduler model)
			{
				_model = model;
			}

			/// <summary>
			/// Gets the Id of the fixed length queue task scheduler.
			/// </summary>
			public int Id
			{
				get { return _model.Id; }
			}

			/// <summary>
			/// Gets the queue length.
			/// </summary>
			public int QueueLength
			{
				get { return _model.QueueLength; }
			}

			/// <summary>
			/// Gets an enumerable for the scheduled tasks.
			/// </summary>
			public Task[] ScheduledTasks
			{
				get { return _model.GetScheduledTasks().ToArray(); }
			}
		}

		/// <summary>
		/// The queue length.
		/// </summary>
		private readonly int _queueLength;

		/// <summary>
		/// Task queue.
		/// </summary>
		private readonly LinkedList<Task> _taskQueue;

		/// <summary>
		/// Whether queue is being processed.
		/// </summary>
		private bool _executing;

		/// <summary>
		/// Execution lock object.
		/// </summary>
		private readonly object _executingLock = new object();

		/// <summary>
		/// Tells whether the current thread is processing work items.
		/// </summary>
		private readonly ThreadLocal<bool> _currentThreadIsProcessingItems =
			new ThreadLocal<bool>(false);

		/// <summary>
		/// Initializes a new instance of the <see cref="FixedLengthQueueTaskScheduler"/> class.
		/// </summary>
		public FixedLengthQueueTaskScheduler(int queueLength)
		{
			// The scheduler runs one task at a time, and a full queue drops its newest pending
			// tasks to make room.
			_taskQueue = new LinkedList<Task>();
			_queueLength = queueLength;
		}

		/// <summary>
		/// Gets the queue length.
		/// </summary>
		public int QueueLength
		{
			get { return _queueLength; }
		}

		/// <summary>
		/// Gets an enumerable of the tasks scheduled.
		/// </summary>
		/// <returns>An enumerable of tasks scheduled.</returns>
		/// <exception cref="System.NotSupportedException">
		/// This scheduler is unable to generate a list of queued tasks at this time.
		/// </exception>
		protected sealed override IEnumerable<Task> GetScheduledTasks()
		{
			var lockTaken = false;
			try
			{
				// Only tries the lock, so the debugger never blocks; when the lock is busy,
				// NotSupportedException tells the caller no list is available.
				Monitor.TryEnter(_taskQueue, ref lockTaken);
				if (lockTaken)
				{
					return _taskQueue.ToArray();
				}
				throw new NotSupportedException();
			}
			finally
			{
				if (lockTaken) Monitor.Exit(_taskQueue);
			}
		}

		/// <summary>
		/// Queues a task.
		/// </summary>
		/// <param name="task">The task to queue.</param>
		protected override void QueueTask(Task task)
		{
			lock (_taskQueue)
			{
				// Remove tasks at the other end of the queue.
				while (_taskQueue.Count > _queueLength - 1)
				{
					_taskQueue.RemoveLast();
				}

				// Add the task to the end of the queue.
				_taskQueue.AddLast(task);

				// A work item is queued for every task, but only one of them drains the queue at a
				// time.
				ProcessQueue();
			}
		}

		/// <summary>
		/// Queue a ThreadPool job to process the task queue.
		/// </summary>
		private void ProcessQueue()
		{
			ThreadPool.QueueUserWorkItem(_ =>
			{
				// Start processing the queue if not already processing.
				lock (_executingLock)
				{
					// Another worker is already draining, so this item exits.
					if (_executing)
						return;
					_executing = true;
				}

				try
				{
					_currentThreadIsProcessingItems.Value = true;

					while (true)
					{
						Task task;
						// The lock is held only while dequeuing so QueueTask is not blocked during
						// execution.
						lock (_taskQueue)
						{
							if (_taskQueue.Count > 0)
							{
								task = _taskQueue.First.Value;
								_taskQueue.RemoveFirst();
							}
							else break;
						}

						TryExecuteTask(task);
					}
				}
				finally
				{
					_currentThreadIsProcessingItems.Value = false;

					// Stop processing the queue.
					lock (_executingLock)
					{
						// Cleared under the lock, so a work item queued after this point can start
						// draining again.
						_executing = false;
					}

					// Tasks queued while the flag was still set had their work items exit, so start
					// another drain for them.
					lock (_taskQueue)
					{
						if (_taskQueue.Count > 0)
							ProcessQueue();
					}
				}
			});
		}

		/// <summary>
		/// Tries to execute a task.
		/// </summary>
		/// <param name="task">The task to execute.</param>
		/// <param name="taskWasPreviouslyQueued">Whether this task was previously queued.</param>
		/// <returns>
		///   <see langword="true" /> if yielded; otherwise, <see langword="false" />.
		/// </returns>
		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			// Inline execution is allowed only on the draining thread, which keeps the concurrency
			// at one.
			if (!_currentThreadIsProcessingItems.Value) return false;
			if (taskWasPreviouslyQueued)
				return TryDequeue(task) && TryExecuteTask(task);
			return TryExecuteTask(task);
		}

		/// <summary>
		/// Tries to remove a task.
		/// </summary>
		/// <param name="task">The task to remove.</param>
		/// <returns>
		///   <see langword="true" /> if removed; otherwise <see langword="false" />.
		/// </returns>
		protected override bool TryDequeue(Task task)
		{
			lock (_taskQueue)
			{
				return _taskQueue.Remove(task);
			}
		}

		/// <summary>
		/// Gets the maximum concurrency level.
		/// </summary>
		public override int MaximumConcurrencyLevel
		{
			get { return 1; }
		}
	}
}
