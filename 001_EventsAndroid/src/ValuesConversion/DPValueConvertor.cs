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
            // ComplexToDimensionPixelSize reads its input as a packed complex dimension, not as a
            // plain dp count.
            return (int)TypedValue.ComplexToDimensionPixelSize((int)value, _metrics);
        }
    }
}
