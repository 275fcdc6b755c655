/*
 * Binding converter that passes a string to GetFullPath of EVResources.CurrentConferenceResources
 * and returns the resulting path.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    public sealed class ImagePathConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return EVResources.CurrentConferenceResources.GetFullPath(value);
        }
    }
}
