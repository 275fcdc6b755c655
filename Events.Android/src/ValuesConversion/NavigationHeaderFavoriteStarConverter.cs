/*
 * Binding converter registered as NavigationHeaderFavoriteStar that maps a favorite flag to the
 * name of an action-bar icon, using the true or false variant.
 */
using System;
using System.Globalization;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    [ValueConverter("NavigationHeaderFavoriteStar")]
    public class NavigationHeaderFavoriteStarConverter : MvxValueConverter<bool, string>
    {
        /// <summary>
        /// Has the same text as the attribute name, so code can refer to this converter through the
        /// constant.
        /// </summary>
        public const string Name = "NavigationHeaderFavoriteStar";

        private const string FavoriteIconName = "actionbar_favorite_true";
        private const string NonFavoriteIconName = "actionbar_favorite_false";

        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? FavoriteIconName : NonFavoriteIconName;
        }
    }
}
