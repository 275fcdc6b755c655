/*
 * Binding converter that looks up a typeface by name through the typeface manager, which is
 * resolved from the MvvmCross container when the converter is built. It falls back to the default
 * typeface when the manager returns null.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Events.Android.Services;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    public sealed class TypeFaceConverter : MvxValueConverter<string, Typeface>
    {
        private readonly IAndroidTypefaceManager _typefaceManager = Mvx.Resolve<IAndroidTypefaceManager>();

        protected override Typeface Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            var typeFace = _typefaceManager.GetTypeface(value) ?? Typeface.Default;
            return typeFace;
        }
    }
}
