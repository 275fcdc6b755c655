using System;
using System.Globalization;
using Android.App;
using Android.Util;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    /// <summary>
    /// Turns a bound numeric dimension into whole pixels.
    /// </summary>
    [ValueConverter("DP")]
    public sealed class DPValueConvertor : MvxValueConverter<long, int>
    {
        private static readonly DisplayMetrics _metrics = Application.Context.Resources.DisplayMetrics;

        protected override int Convert(long value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value is a plain dp count, scaled by the display density and rounded to
            // whole pixels.
            return (int)Math.Round(TypedValue.ApplyDimension(ComplexUnitType.Dip, value, _metrics));
        }
    }
}
