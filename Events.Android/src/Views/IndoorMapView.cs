/*
 * Shows an indoor floor map as a zoomable image, with a floor switcher over it. On resume the
 * switcher is refilled from the view model's floors, and floor 0 is selected through a posted
 * click. Each selection cancels the previous one's work through the shared cancellation source and
 * clears the image. It then starts a timer that polls every 500 ms until the floor image exists as
 * a file or an asset. Once it does, the image is decoded, downsampled on low-memory devices, and
 * set on the view's UI thread.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Events.Android.Controls;
using Events.Domain.Entities;
using Events.ViewModels;
using IT.Sephiroth.Android.Library.Imagezoom;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Caching;
using System.Threading.Tasks;
using System.Linq;
using MvvmCross.Binding.Droid.BindingContext;
using System.Threading;
using Android.Graphics;
using System.IO;
using Events.Android.Utils;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.fl_content, true)]
    [Register("events.android.views.IndoorMapView")]
    internal sealed class IndoorMapView : BaseFragmentView<IndoorMapViewModel>
    {
        private IndoorFloorSwitcherLayout _switcher;
        private ImageViewTouch _image;
        private ProgressBar _progressView;

        /// <summary>
        /// Replaced on every floor selection. Its token goes to the image clear, the polling timer
        /// and the decode, so cancelling it stops all pending work for the previous floor.
        /// </summary>
        private CancellationTokenSource _cancellationSource = new CancellationTokenSource();
        /// <summary>
        /// Only the most recent timer is held here. Earlier timers see their cancelled token at
        /// their next tick and dispose themselves.
        /// </summary>
        private TimerUntilPredicate _timerPredicate = null;


        public IndoorMapView()
        {
        }



        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.fragment_indoor_map, null, false);

            this._switcher = view.FindViewById<IndoorFloorSwitcherLayout>(Resource.Id.switcher);
            // Created in code and added to the place_for_image frame. FitToScreen shows the whole
            // floor plan at first.
            this._image = new ImageViewTouch(Activity, null);
            this._image.SetBackgroundColor(global::Android.Graphics.Color.White);
            this._image.SetDisplayType(ImageViewTouchBase.DisplayType.FitToScreen);
            this._image.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                                                                        ViewGroup.LayoutParams.MatchParent);
            view.FindViewById<FrameLayout>(Resource.Id.place_for_image).AddView(this._image);
            this._progressView = view.FindViewById<ProgressBar>(Resource.Id.progress);
            // Visible from the start; it is hidden only after a bitmap has been set.
            this._progressView.Visibility = ViewStates.Visible;

            return view;
        }


        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Nulled so that callbacks still queued in SetImageBitmapAsync find no image view and
            // complete with false.
            this._image.Dispose();
            this._image = null;
        }

        public override void OnResume()
        {
            base.OnResume();

            var floorNames = ViewModel.Floors.Select(f => f.FloorName);
            this._switcher.ClearItems();
            this._switcher.AddItems(floorNames);
            this._switcher.NotifyCollectionChanged();
            // Removed first, so a resume after a pause does not attach the handler twice.
            this._switcher.ItemClicked -= this.OnSwitcherItemClick;
            this._switcher.ItemClicked += this.OnSwitcherItemClick;

            // With zero or one floor there is nothing to switch. Invisible still keeps the
            // switcher's layout space.
            if (ViewModel.Floors.Count < 2)
            {
                this._switcher.Visibility = ViewStates.Invisible;
            }

            // Posted so it runs after the current layout pass, and floor 0 is selected on every
            // resume. An empty Floors list makes the handler return at once.
            this.View.Post(() => this.OnSwitcherItemClick(this, new IndoorFloorSwitcherLayout.FloorChangedEventArgs(0)));
        }

        public override void OnStop()
        {
            base.OnStop();

            // Only the timer is stopped here. The cancellation source stays, so the next selection
            // still cancels anything left running.
            if (this._timerPredicate == null)
            {
                return;
            }

            this._timerPredicate.Dispose();
        }

        #region click listener

        private async void OnSwitcherItemClick(object sender, IndoorFloorSwitcherLayout.FloorChangedEventArgs e)
        {
            if (!ViewModel.Floors.Any())
            {
                return;
            }

            // The index comes from the switcher, whose items OnResume fills from Floors in the
            // same order.
            IndoorMapEntity floor = this.ViewModel.Floors[e.Index];
            this._switcher.SetSelectedAt(e.Index);
            // Cancelling first stops the previous floor's clear, polling and decode before any new
            // work starts.
            this._cancellationSource.Cancel();
            this._cancellationSource.Dispose();
            this._cancellationSource = new CancellationTokenSource();
            // This call's own token: the field is replaced when another floor is chosen.
            var cancellationToken = this._cancellationSource.Token;

            var resource = EVResources.CurrentConferenceResources.GetResource(floor.ImageName);
            // The spinner is shown only when the image is not yet available and polling will have
            // to wait for it.
            if (!IsResourceExistsAsync(resource))
            {
                this._progressView.Visibility = ViewStates.Visible;
            }

            try
            {
                // Clears the current image on the UI thread before the new floor loads. A
                // cancellation here means another floor was chosen meanwhile, so this call stops.
                await SetImageBitmapAsync(null, cancellationToken).ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                return;
            }

            // After ConfigureAwait(false) this may run off the UI thread. The view is read once
            // and captured for the timer's post; null means the fragment's view is gone.
            var view = this.View;
            if (view == null)
            {
                return;
            }


            // A due time of zero checks the predicate at once, then every 500 ms. On the first
            // true the timer disposes itself and posts the decode to the UI thread.
            this._timerPredicate = new TimerUntilPredicate(() => IsResourceExistsAsync(resource),
                                                           () => view.Post(async () =>
                                                           {
                                                               try
                                                               {
                                                                   await SetImageAsync(resource, cancellationToken);
                                                                   // Reached only after the bitmap was set. A
                                                                   // cancellation leaves the spinner as it was, for the
                                                                   // newer selection to manage.
                                                                   this._progressView.Visibility = ViewStates.Gone;
                                                               }
                                                               catch (OperationCanceledException)
                                                               {
                                                               }
                                                           }),
                                                           TimeSpan.FromSeconds(0),
                                                           TimeSpan.FromMilliseconds(500),
                                                           cancellationToken
            );
        }

        #endregion


        private bool ShouldDownScaleBitmapForSlowDevice(BitmapFactory.Options options)
        {
            // Downscales only when available memory is under 300,000,000 bytes and the scaled
            // pixel count is large. Example: 4000×3000 gives 12,000,000 × 3.4133 ≈ 40,960,000,
            // which is over 20,000,000, so a device with 250 MB free decodes it at sample size 2.
            return DeviceUtils.GetAvaliableMemoryBytes() < 300 * 1000 * 1000 && options.OutHeight * options.OutWidth * 3.4133f > 20 * 1000 * 1000;
        }

        private bool IsResourceExistsAsync(EVResource.IResource resource)
        {
            // True for a file at resource.Name, or for an asset whose file name is in the
            // top-level asset list. With no Activity, an asset is never found.
            return resource.Exists || (this.Activity?.Assets.List(string.Empty).Contains(System.IO.Path.GetFileName(resource.Name)) ?? false);
        }

        private async Task SetImageAsync(EVResource.IResource resource, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var options = new BitmapFactory.Options();
            // The first pass fills only OutWidth and OutHeight, without allocating pixels, so the
            // downscale can be decided before the full decode.
            options.InJustDecodeBounds = true;
            Bitmap bitmap;

            string[] assets;
            if (resource.Exists)
            {
                BitmapFactory.DecodeFile(resource.Name, options);
            }
            else if ((assets = this.Activity?.Assets.List(string.Empty)).Contains(resource.Name))
            {
                // The asset is copied into memory for the bounds pass. The full decode below
                // reopens the asset.
                using (var streamToCopyFrom = this.Activity.Assets.Open(resource.Name))
                using (var memoryStream = new MemoryStream())
                {
                    await streamToCopyFrom.CopyToAsync(memoryStream);
                    memoryStream.Position = 0;
                    await BitmapFactory.DecodeStreamAsync(memoryStream, null, options);
                }
            }
            if (ShouldDownScaleBitmapForSlowDevice(options))
            {
                options.InSampleSize = 2;
            }
            // The second pass decodes pixels, at half width and height when InSampleSize is 2.
            options.InJustDecodeBounds = false;
            options.InPreferQualityOverSpeed = false;
            if (resource.Exists)
                bitmap = await BitmapFactory.DecodeFileAsync(resource.Name, options);
            else
                using (var assetStream = this.Activity.Assets.Open(resource.Name))
                    bitmap = await BitmapFactory.DecodeStreamAsync(assetStream, null, options);


            System.Diagnostics.Debug.WriteLine(string.Format("Image {1}x{2}, {3} bytes sampleSize={4}",
                                                             resource.Name, options.OutWidth, options.OutHeight,
                                                             bitmap.RowBytes * bitmap.Height, options.InSampleSize));

            // Sets the bitmap through the view's handler with the same token, so a newer selection
            // made meanwhile discards this bitmap.
            await SetImageBitmapAsync(bitmap, cancellationToken);

        }

        /// <summary>
        /// Bridges a handler post to a task. The task is cancelled if the token was cancelled when
        /// the post runs, true once the bitmap is set, and false when there is no image view or no
        /// handler.
        /// </summary>
        private Task<bool> SetImageBitmapAsync(Bitmap bitmap, CancellationToken cancellationToken)
        {
            var taskSource = new TaskCompletionSource<bool>();
            var handler = this.View?.Handler;
            if (handler != null)
            {
                handler.PostDelayed(() =>
                                    {
                                        if (cancellationToken.IsCancellationRequested)
                                        {
                                            taskSource.TrySetCanceled();
                                            return;
                                        }

                                        if (this._image != null)
                                        {
                                            try
                                            {
                                                this._image.SetImageBitmap(bitmap);
                                            }
                                            catch (Exception ex)
                                            {
                                                // Because the exception is set first, the
                                                // TrySetResult that follows has no effect.
                                                taskSource.TrySetException(ex);
                                            }

                                            taskSource.TrySetResult(true);
                                        }
                                        else
                                        {
                                            taskSource.SetResult(false);
                                        }
                                    }, 0);
            }
            else
            {
                taskSource.SetResult(false);
            }

            return taskSource.Task;
        }

        #region Inner classes

        /// <summary>
        /// Runs a predicate on a thread-pool timer until it returns true, then runs the action
        /// once. Cancellation disposes the timer at the next tick.
        /// </summary>
        private class TimerUntilPredicate : IDisposable
        {
            private readonly Action _action;
            private readonly Func<bool> _predicate;
            private readonly CancellationToken _cancellationToken;

            private Timer _timer;

            /// <summary>
            /// Once true, any later tick skips the predicate, so the action does not run again.
            /// </summary>
            private volatile bool _predicateSuccessed = false;
            private object _sync = new object();

            public TimerUntilPredicate(Func<bool> predicate, Action action, TimeSpan dueTime, TimeSpan periodTime, CancellationToken cancellationToken)
            {
                this._predicate = predicate;
                this._action = action;
                this._cancellationToken = cancellationToken;
                this._timer = new Timer(this.CallBack, null, dueTime, periodTime);
            }

            private void CallBack(object state)
            {
                if (this._cancellationToken.IsCancellationRequested)
                {
                    this.Dispose();
                    return;
                }

                if (!this._predicateSuccessed)
                {
                    if ((this._predicateSuccessed = this._predicate()))
                    {
                        // Disposing before the action means no further ticks are scheduled while
                        // the action runs.
                        this.Dispose();
                        this._action();
                    }
                }
            }

            public void Dispose()
            {
                // The lock serialises disposal from OnStop and from the timer callback. The
                // null-conditional call makes repeated disposal harmless.
                lock (this._sync)
                {
                    this._timer?.Dispose();
                    this._timer = null;
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The click handler is detached before the switcher is disposed, so the switcher
                // keeps no reference back to this fragment.
                var switcher = this._switcher;
                if (switcher != null)
                {
                    switcher.ItemClicked -= this.OnSwitcherItemClick;
                    switcher.Dispose();
                    this._switcher = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
