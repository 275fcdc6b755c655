/*
 * Shows a zoomable map image whose URL arrives through MvvmCross binding; each ImageUrl assignment
 * starts an asynchronous fetch through the shared bitmap image cache. Before the fetch, 100 ms
 * animations hide the error and image views and show the progress bar; afterwards they show either
 * the image or the error. ShowImage waits for the view to be laid out, then computes a fitted
 * scale and a centering matrix and hands zoom limits to the ImageViewTouch. A bound tracking
 * command runs with true on resume and false on pause. The file also holds two FrameLayout views
 * that fill a marker icon layout from a map point and an info layout from a map Marker.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Events.Android.Graphics;
using Events.Domain.Entities;
using Events.ViewModels;
using IT.Sephiroth.Android.Library.Imagezoom;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Plugins.DownloadCache;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Widget;
using Events.Android.Services;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using JavaObject = Java.Lang.Object;
using Color = Android.Graphics.Color;
using SizeF = System.Drawing.SizeF;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.mainFragmentContainer, true)]
    [Register("events.android.views.LocationMapFragment")]
    internal sealed class LocationMapFragment : BaseFragmentView<LocationMapViewModel>
    {
        private ImageViewTouch _imageView;
        private ProgressBar _progressView;
        private View _errorView;
        private string _imageUrl;

        /// <summary>
        /// Resolved from the MvvmCross container when the fragment is constructed, so the download
        /// cache plugin must already be registered or construction fails.
        /// </summary>
        private readonly IMvxImageCache<Bitmap> _imageCache = Mvx.Resolve<IMvxImageCache<Bitmap>>();

        public LocationMapFragment()
        {
        }

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root,
            Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.view_map, root, false);
            this._imageView = view.FindViewById<ImageViewTouch>(Resource.Id.touch_view);
            // DisplayType.None lets the matrix and scale limits passed in ShowImage decide
            // placement, instead of a fit chosen by the library.
            this._imageView.SetDisplayType(ImageViewTouchBase.DisplayType.None);
            this._errorView = view.FindViewById(Resource.Id.errorView);
            this._progressView = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

            // Binds the fragment's own properties, so the ImageUrl setter runs whenever the view
            // model's URL changes, and TrackCommand is filled in before OnResume uses it.
            var set = this.CreateBindingSet<LocationMapFragment, LocationMapViewModel>();
            set.Bind(this)
                .For(v => v.ImageUrl)
                .To(vm => vm.ImageUrl);
            set.Bind(this)
                .For(v => v.TrackCommand)
                .To(vm => vm.TrackCommand);
            set.Apply();

            return view;
        }

        public IMvxCommand TrackCommand { get; set; }

        public override void OnResume()
        {
            base.OnResume();
            // Executing with true signals the view model that the map is on screen; when no
            // command is bound, the null check skips the call.
            TrackCommand?.Execute(true);
        }

        public override void OnPause()
        {
            // Stops tracking before the base pause runs, mirroring the order used in OnResume.
            TrackCommand?.Execute(false);
            base.OnPause();
        }

        public string ImageUrl
        {
            get { return this._imageUrl; }
            set
            {
                this._imageUrl = value;
                // Every assignment starts a new load, even when the URL is unchanged.
                this.LoadImageAsync(this._imageUrl);
            }
        }

        /// <summary>
        /// Runs as async void from the property setter, so errors from RequestImage are caught and
        /// logged here, and the finally block always restores the views. A null bitmap still counts
        /// as success, which makes the image view visible without a new bitmap.
        /// </summary>
        private async void LoadImageAsync(string url)
        {
            await this.OnLoadingStarted();
            var success = false;
            try
            {
                try
                {
                    Bitmap bitmap = await this._imageCache.RequestImage(url);
                    if (bitmap != null)
                    {
                        ShowImage(bitmap);
                    }
                    success = true;
                }
                catch (System.Exception e)
                {
                    MvxTrace.Error(this.GetType().Name, e.Message);
                    success = false;
                }
            }
            finally
            {
                await this.OnLoadingFinished(success);
            }
        }

        private async Task OnLoadingStarted()
        {
            // All three 100 ms animations run together, and they are awaited so the request starts
            // only after the progress bar is showing.
            await Task.WhenAll(this._errorView.AnimateVisibility(ViewStates.Gone, 100),
                this._imageView.AnimateVisibility(ViewStates.Gone, 100),
                this._progressView.AnimateVisibility(ViewStates.Visible, 100));
        }

        /// <summary>
        /// <paramref name="success"/> identifies image loading success
        /// </summary>
        private async Task OnLoadingFinished(bool success)
        {
            // On success the image becomes visible and the error view is hidden; on failure it is
            // the other way round. The progress bar is hidden in both cases.
            await Task.WhenAll(this._errorView.AnimateVisibility(success ? ViewStates.Gone : ViewStates.Visible, 100),
                this._imageView.AnimateVisibility(success ? ViewStates.Visible : ViewStates.Gone, 100),
                this._progressView.AnimateVisibility(ViewStates.Gone, 100));
        }

        private void ShowImage(Bitmap bitmap)
        {
            // A height of zero means the view is not laid out yet; the ratios below divide by its
            // size, so the call is retried on the next global layout pass.
            if (this._imageView.Height == 0)
            {
                this._imageView.AddOnGlobalLayoutAction(delegate { ShowImage(bitmap); });
                return;
            }

            float densityMultiplier = this.Resources.DisplayMetrics.Density;

            // The bitmap size is multiplied by the screen density; for example, 800x600 stays
            // 800x600 at density 1.
            var bitmapSizeInDp = new SizeF(bitmap.Width * densityMultiplier, bitmap.Height * densityMultiplier);
            float bitmapRatio = bitmapSizeInDp.Width / bitmapSizeInDp.Height;
            float imageViewRatio = (float)this._imageView.Width / (float)this._imageView.Height;

            // Fits the bitmap inside the view while keeping its aspect ratio. For a 1000x500 view
            // (ratio 2) and an 800x600 bitmap (ratio 1.33), the view is relatively wider, so the
            // height is fitted and the size becomes 666.7x500.
            SizeF bitmapInsideImageViewSize = imageViewRatio > bitmapRatio
                ? new SizeF(bitmapSizeInDp.Width * this._imageView.Height / bitmapSizeInDp.Height,
                    this._imageView.Height)
                : new SizeF(this._imageView.Width,
                    bitmapSizeInDp.Height * this._imageView.Width / bitmapSizeInDp.Width);

            // Continuing the example, minScale is 600/500 = 1.2 and maxScale is max(500/500,
            // 1000/666.7) = 1.5.
            float minScale = bitmapSizeInDp.Height / bitmapInsideImageViewSize.Height;
            float maxScale = System.Math.Max(this._imageView.Height / bitmapInsideImageViewSize.Height,
                this._imageView.Width / bitmapInsideImageViewSize.Width);

            // Apply matrix to bitmap
            using (var matrix = new Matrix())
            {
                // In the example, minAvailableScale = min(1.2, 1) = 1 and maxAvailableScale =
                // max(1.2, 1) = 1.2.
                float minAvailableScale = System.Math.Min(minScale, 1.0f);
                float maxAvailableScale = System.Math.Max(minScale, minAvailableScale);

                // Clamps maxScale into the available range; in the example scale = max(1, min(1.2,
                // 1.5)) = 1.2.
                float scale = System.Math.Max(minAvailableScale, System.Math.Min(maxAvailableScale, maxScale));
                // Centres the scaled size; in the example xOffset = (1000 - 800) / 2 = 100 and
                // yOffset = (500 - 600) / 2 = -50.
                float xOffset = (this._imageView.Width - bitmapInsideImageViewSize.Width * scale) / 2;
                float yOffset = (this._imageView.Height - bitmapInsideImageViewSize.Height * scale) / 2;

                // The scale is set first and the translation is applied after it, so the offsets
                // are in view pixels and are not scaled.
                matrix.SetScale(scale, scale);
                matrix.PostTranslate(xOffset, yOffset);

                // The two available scales become the zoom limits the ImageViewTouch enforces
                // while the user pinches.
                this._imageView.SetImageBitmap(bitmap, matrix, minAvailableScale, maxAvailableScale);
            }
        }

        /// <summary>
        /// Disposes the view wrappers when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The views are assigned only in CreateView, so they may still be null if no view
                // was ever created.
                this._imageView?.Dispose();
                this._errorView?.Dispose();
                this._progressView?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Wraps the marker icon layout, which holds a title, a coloured circle and an icon text, sized
    /// to wrap its content.
    /// </summary>
    public sealed class MapMarkerIconView : FrameLayout
    {
        private readonly TextView _label;
        private readonly View _iconBackground;
        private readonly TextView _icon;

        public MapMarkerIconView(Context ctx) : base(ctx)
        {
            var root = LayoutInflater.From(ctx).Inflate(Resource.Layout.view_map_marker_icon, this, true);
            this._label = root.FindViewById<TextView>(Resource.Id.map_marker_title);
            this._iconBackground = root.FindViewById(Resource.Id.map_marker_icon_background);
            this._icon = root.FindViewById<TextView>(Resource.Id.map_marker_icon);
            this.LayoutParameters = new ViewGroup.LayoutParams(WindowManagerLayoutParams.WrapContent,
                WindowManagerLayoutParams.WrapContent);

            // The icon text is drawn in the typeface the typeface manager returns for "menu", so
            // point.Icon has to be text that suits that typeface.
            this._icon.Typeface = Mvx.Resolve<IAndroidTypefaceManager>().GetTypeface("menu");
        }

        public void Show(MapPointEntity point)
        {
            this._label.Text = point.Title;
            // A new ColoredCircleDrawable is created from the point's colour on each call.
            this._iconBackground.SetBackground(new ColoredCircleDrawable(point.Color));
            this._icon.Text = point.Icon;
        }
    }

    /// <summary>
    /// The registered Java name and the three chained constructors let this view be inflated from
    /// XML as well as created in code.
    /// </summary>
    [Register("events.android.MapMarkerView")]
    public sealed class MapMarkerView : FrameLayout
    {
        private readonly TextView _info;
        private readonly TextView _title;

        public MapMarkerView(Context ctx) : this(ctx, null)
        {
        }

        public MapMarkerView(Context ctx, IAttributeSet attr) : this(ctx, attr, 0)
        {
        }

        public MapMarkerView(Context ctx, IAttributeSet attr, int defStyleAttr) : base(ctx, attr, defStyleAttr)
        {
            var root = LayoutInflater.From(ctx).Inflate(Resource.Layout.view_map_info, this, true);
            this._title = root.FindViewById<TextView>(Resource.Id.title);
            this._info = root.FindViewById<TextView>(Resource.Id.info);
            // The link text comes from the Strings class and not from the layout.
            root.FindViewById<TextView>(Resource.Id.open_in_google).Text = Strings.MapMarkerInfo_OpenInGoogle;
            this.LayoutParameters = new ViewGroup.LayoutParams(WindowManagerLayoutParams.WrapContent,
                WindowManagerLayoutParams.WrapContent);
        }

        public void Show(Marker marker)
        {
            this._title.Text = marker.Title;
            this._info.Text = marker.Snippet;
            // When the snippet is null or empty, the info line is removed from layout instead of
            // being left as a blank row.
            this._info.Visibility = string.IsNullOrEmpty(marker.Snippet) ? ViewStates.Gone : ViewStates.Visible;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // These fields are set in the constructor, so no null checks are made here.
                this._title.Dispose();
                this._info.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
