/*
 * Wraps Android's start-activity-for-result in a Task. Each launch gets a random request code tied
 * to a completion source in a static table shared by all instances. When MvvmCross delivers the
 * activity result, the matching source is completed with the returned Intent, cancelled, or
 * faulted.
 */
using MvvmCross.Platform.Droid.Platform;
using Android.Content;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Droid.Views;
using Android.App;

namespace Events.Android.Navigation
{
    sealed class ActivityLauncher : MvxAndroidTask
    {
        private static readonly Random _random = new Random((int)DateTime.UtcNow.Ticks);
        private static readonly Dictionary<int, TaskCompletionSource<Intent>> _completionByRequestCode = new Dictionary<int, TaskCompletionSource<Intent>>();

        public Task<Intent> StartActivityForResult(Intent intent)
        {
            var completionSource = new TaskCompletionSource<Intent>();

            // Codes fall from 10000 to 32766, since the upper bound of Next is exclusive.
            var requestCode = _random.Next(10000, short.MaxValue);
            lock (_completionByRequestCode)
            {
                // The entry is registered before the launch, so even a result that arrives quickly
                // finds it.
                _completionByRequestCode[requestCode] = completionSource;
            }

            StartActivityForResult(requestCode, intent);

            return completionSource.Task;
        }

        public async Task<Intent> StartActivityForResult(Func<Intent> intentFactory)
        {
            var intent = intentFactory.Invoke();
            // The factory runs on the caller's thread; ConfigureAwait(false) lets the continuation
            // resume on any thread.
            return await StartActivityForResult(intent).ConfigureAwait(false);
        }

        protected override void ProcessMvxIntentResult(MvxIntentResultEventArgs result)
        {
            TaskCompletionSource<Intent> completionSource;
            // Results whose codes are not in the table, such as results from other launches, are
            // ignored.
            if (!_completionByRequestCode.TryGetValue(result.RequestCode, out completionSource))
            {
                return;
            }

            switch (result.ResultCode)
            {
                case Result.Canceled:
                    {
                        // Callers awaiting the task get a TaskCanceledException.
                        completionSource.SetCanceled();
                        break;
                    }

                case Result.Ok:
                    {
                        completionSource.SetResult(result.Data);
                        break;
                    }

                default:
                    {
                        // Any other code, such as a custom first-user result, faults the task with
                        // an InvalidOperationException.
                        var message = $"Unsupported result type: {result.ResultCode.ToString()}";
                        completionSource.SetException(new InvalidOperationException(message));
                        break;
                    }
            }
        }
    }
}
