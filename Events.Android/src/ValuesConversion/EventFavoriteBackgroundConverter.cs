/*
 * Binding converter that maps a favorite flag to a star drawable: the enabled star for true and
 * the disabled star for false. It loads the drawable through the application context of the
 * injected Android globals.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid;

namespace Events.Android.ValuesConversion
{
    [ValueConverter("EventFavoriteBackground")]
    internal sealed class EventFavoriteBackgroundConverter : MvxValueConverter<bool, Drawable>
    {
        /// <summary>
        /// Set only by the constructor, so the converter has to be built with Android globals
        /// supplied.
        /// </summary>
        private IMvxAndroidGlobals _androidGlobals;

        public EventFavoriteBackgroundConverter(IMvxAndroidGlobals androidGlobals)
        {
            _androidGlobals = androidGlobals;
        }

        protected override Drawable Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return _androidGlobals.ApplicationContext.Resources.GetDrawable(GetResourceId(value));
        }

        private static int GetResourceId(bool isFavorite)
        {
            return isFavorite
                ? Resource.Drawable.d_favorite_star_enabled
                : Resource.Drawable.d_favorite_star_disabled;
        }
    }
}
