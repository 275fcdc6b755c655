/*
 * Binding converter that returns the resource's name when it exists. Otherwise it returns "res:"
 * followed by a string parameter, and null if there is neither. Example: a missing resource with
 * parameter "logo" gives "res:logo".
 */
using System;
using System.Globalization;
using Events.EVResource;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    public class ImageNameFromResourceConverter : MvxValueConverter<IResource, string>
    {
        protected override string Convert(IResource value, Type targetType, object parameter, CultureInfo culture)
        {
            string newValue = null;
            var resource = parameter as string;
            if (value.Exists)
            {
                newValue = value.Name;
            } else if (resource != null)
            {
                newValue = $"res:{resource}";
            }
            return newValue;
        }
    }
}
