/*
 * Binding converter registered as AsSpannable that wraps a plain string in a new SpannableString,
 * so the result can go to converters that take one, such as the dashed underline converter.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Text;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    [ValueConverter("AsSpannable")]
    public sealed class SpannableConverter: MvxValueConverter<string, SpannableString>
    {
        protected override SpannableString Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return new SpannableString(value);
        }
    }
}
