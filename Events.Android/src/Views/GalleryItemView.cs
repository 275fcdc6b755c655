/*
 * Fragment that shows one gallery image with an optional caption. NewInstance packs the image URL
 * and description into the arguments bundle, and OnCreate reads them back and resolves an
 * MvvmCross image helper. OnCreateView shows a spinner and gives the helper the URL; the helper's
 * ImageChanged event then posts the bitmap to the ImageView and scales it with a matrix. Dispose
 * detaches and releases the helper and views once.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Events.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace Events.Android.Views
{
    [Register("events.android.views.GalleryItemView")]
    internal sealed class GalleryItemView : Fragment
    {
        /// <summary>
        /// Bundle keys shared by NewInstance, which writes them, and OnCreate, which reads them, so
        /// they must match.
        /// </summary>
        private const string KeyUrl = "Events.Android.Views.GalleryItemView#url";
        private const string KeyDescription = "Events.Android.Views.GalleryItemView#description";

        private string _url;
        private string _description;
        private bool _disposed;

        private ProgressBar _progressView;
        private IMvxImageHelper<Bitmap> _imageHelper;
        private ImageView _image;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _url = Arguments.GetString(KeyUrl);
            _description = Arguments.GetString(KeyDescription);

            _imageHelper = Mvx.Resolve<IMvxImageHelper<Bitmap>>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.view_gallery_image, null);

            _image = view.FindViewById<ImageView>(Resource.Id.gallery_item_image);

            // Without a caption, both backgrounds are removed so no empty caption strip shows.
            if (!string.IsNullOrWhiteSpace(_description))
            {
                view.FindViewById<TextView>(Resource.Id.gallery_item_description).Text = _description;
            }
            else
            {
                view.FindViewById<TextView>(Resource.Id.gallery_item_description).SetBackground(null);
                view.FindViewById(Resource.Id.gallery_item_desc_background).SetBackground(null);

            }

            _progressView = view.FindViewById<ProgressBar>(Resource.Id.progress);
            _progressView.Visibility = ViewStates.Visible;
            _progressView.Indeterminate = true;

            // The handler is attached before ImageUrl is set, so it is in place before the load is
            // started.
            _imageHelper.ImageChanged += OnImageChanged;
            _imageHelper.ImageUrl = _url;

            return view;
        }

        private void OnImageChanged(object sender, MvxValueEventArgs<Bitmap> e)
        {
            // A null bitmap is ignored, so the spinner keeps showing.
            if (e.Value == null) return;

            // Post runs the update from the view's message queue rather than inside the helper's
            // callback.
            _image.Post(() =>
            {
                _image.SetImageBitmap(e.Value);
                _progressView.Visibility = ViewStates.Gone;
                UpdateImageMatrix(_image);
            });
        }

        /// <summary>
        /// Scales the bitmap to fill the view, and comparing the angles of the two diagonals
        /// decides whether the width or the height sets the scale. For example, a 1000x500 bitmap
        /// in a 400x800 view has the smaller angle, so factor = 800/500 = 1.6 and the scaled width
        /// is 1600. The width shift is then -1200, which gives shiftedX = -600 and centers the
        /// image horizontally, while shiftedY stays 0.
        /// </summary>
        private void UpdateImageMatrix(ImageView imageView)
        {
            if (imageView.Height > 0)
            {
                var bitmap = (imageView.Drawable as BitmapDrawable).Bitmap;
                if (bitmap != null && bitmap.Height > 0 && bitmap.Width > 0)
                {
                    float imageHeight = bitmap.Height;
                    float imageWidth = bitmap.Width;
                    float viewHeight = imageView.Height;
                    float viewWidth = imageView.Width;

                    // True when the image is taller, relative to its width, than the view; then
                    // the width sets the scale, and because only a positive height shift is
                    // applied, the top edge is kept.
                    bool diagonalBased = Math.Atan2(imageHeight, imageWidth) > Math.Atan2(viewHeight, viewWidth);

                    var factor = diagonalBased ? viewWidth / imageWidth : viewHeight / imageHeight;
                    var imageShiftedHeight = (viewHeight - imageHeight * factor);
                    var imageShiftedWidth = (viewWidth - imageWidth * factor);

                    var shiftedY = imageShiftedHeight > 0 ? imageShiftedHeight / 2 : 0;
                    var shiftedX = imageShiftedWidth < 0 ? imageShiftedWidth / 2 : 0;

                    using (var matrix = new Matrix())
                    {
                        matrix.SetScale(factor, factor);
                        matrix.PostTranslate(shiftedX, shiftedY);
                        imageView.ImageMatrix = matrix;
                    }
                }
            }
            else
            {
                // Before layout the view has no height, so the calculation is handed to
                // AddOnGlobalLayoutAction to run again.
                imageView.AddOnGlobalLayoutAction(() => UpdateImageMatrix(imageView));
            }
        }

        public static GalleryItemView NewInstance(GalleryItem model)
        {
            var instance = new GalleryItemView();
            var arguments = new Bundle();

            arguments.PutString(KeyUrl, model.ImageUrl);
            arguments.PutString(KeyDescription, model.ImageDescription);

            instance.Arguments = arguments;

            return instance;
        }

        /// <summary>
        /// _disposed makes repeated calls skip the cleanup, and the helper is detached before it is
        /// disposed so its event no longer reaches this fragment.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _imageHelper.ImageChanged -= OnImageChanged;
                    _imageHelper.Dispose();

                    _image.Dispose();
                    _progressView.Dispose();

                    _imageHelper = null;
                    _image = null;
                    _progressView = null;
                }
                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }

}
