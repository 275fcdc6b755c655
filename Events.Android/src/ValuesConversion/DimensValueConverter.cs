/*
 * Binding converter that finds a dimen resource by name in the app package and returns its size in
 * whole pixels, logging each lookup to the console.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content.Res;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    [ValueConverter("Dimens")]
    public sealed class DimensValueConverter : MvxValueConverter<string, int>
    {
        private static readonly Resources _resource = Application.Context.Resources;

        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // GetIdentifier returns 0 for an unknown name.
            var resId = _resource.GetIdentifier(value, "dimen", Application.Context.PackageName);
            var result = _resource.GetDimensionPixelSize(resId);
            Console.WriteLine("Dimens: {0} -> {1}", value, result);
            return result;
        }
    }
}
