/*
 * Binding converter that maps a boolean to a rating-star drawable resource id: partial_on for true
 * and star_off for false.
 */
using System;
using System.Globalization;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    public class FavoriteStarConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Resource.Drawable.abc_btn_rating_star_partial_on : Resource.Drawable.abc_btn_rating_star_off;
        }
    }
}
