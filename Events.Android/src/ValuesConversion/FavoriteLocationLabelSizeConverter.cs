/*
 * Computes the pixel width a favorite-location label needs for a string. The text is measured in
 * Roboto Regular at the favorite_location_label size, the favorite_location_label_padding
 * dimension is added, and the result is cached per string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Android.App;
using Android.Content;
using Android.Graphics;

using Events.Utils;

using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid.Platform;

namespace Events.Android.ValuesConversion
{
    public sealed class FavoriteLocationLabelSizeConverter : MvxValueConverter<string, float>
    {
        private const string TypefaceName = "Fonts/Roboto-Regular.ttf";

        private const string LTAG = "FavoriteLocationLabelSizeConverter";

        /// <summary>
        /// Both lazies are built without thread safety and the cache is a plain Dictionary, so
        /// conversions must run on one thread; first use needs a top activity.
        /// </summary>
        private static readonly Lazy<Paint> _paintInitializer = new Lazy<Paint>(InitDefaultPaint, false);

        private static readonly Lazy<float> _marginHolder = new Lazy<float>(() =>
        {
            var context = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.ApplicationContext;
            return context.Resources.GetDimension(Resource.Dimension.favorite_location_label_padding);
        }, false);

        /// <summary>
        /// Entries are never removed, so the cache keeps one width for each distinct string seen.
        /// </summary>
        private static readonly Dictionary<string, float> _simpleCache = new Dictionary<string, float>();

        public FavoriteLocationLabelSizeConverter()
        {
        }

        protected override float Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is measured as the empty string, so its width is the padding alone.
            value = value ?? string.Empty;

            float size;
            if (!_simpleCache.TryGetValue(value, out size))
            {
                var boundsRect = new Rect();
                _paintInitializer.Value.GetTextBounds(value, 0, value.Length, boundsRect); // fpr avoid performance leaks
                // Example: bounds 120 px wide plus 16 px of padding give 136, which is stored and
                // returned directly on later calls.
                size = boundsRect.Width() + _marginHolder.Value;
                _simpleCache.Add(value, size);
            }

            return size;
        }

        private static Paint InitDefaultPaint()
        {
            Paint paint = new Paint();
            var context = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.ApplicationContext;
            var face = Typeface.CreateFromAsset(context.Assets, TypefaceName);
            paint.SetTypeface(face);
            paint.TextSize = context.Resources.GetDimension(Resource.Dimension.favorite_location_label);
            return paint;
        }
    }
}
