/*
 * Binding converter that maps a drawable name to its resource id in the app package; ConvertBack
 * always returns an empty string.
 */
using System;
using System.Globalization;
using Events.EVResource;
using Events.ValuesConversion;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    public class ResourceFromNameConverter : MvxValueConverter<string, int>
    {
        private const string Drawable = "drawable";

        /// <summary>
        /// The application context is resolved from the top activity on the first conversion and
        /// reused after that, so the first call needs an activity on top.
        /// </summary>
        private static readonly Lazy<global::Android.Content.Context> ContextHolder = new Lazy<global::Android.Content.Context>(
            () => Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>().Activity.ApplicationContext
        );
        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // An unknown name yields 0.
            var result = ContextHolder.Value.Resources.GetIdentifier(value, Drawable, ContextHolder.Value.PackageName);
            return result;
        }

        protected override string ConvertBack(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
