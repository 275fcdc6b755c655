/*
 * Binding converter registered as "ToString" that turns a bound value into text: null becomes an
 * empty string, and with no parameter the value's own ToString is used. A parameter is accepted
 * only for DateTime values, and it must be a string used as the format. Any other parameterized
 * use throws NotImplementedException, and so does converting back.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion
{
    [ValueConverter ("ToString")]
    public class ToStringConverter: IMvxValueConverter 
    {
        public ToStringConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (parameter == null)
            {
                return value.ToString();
            }

            if (value is DateTime)
            {
                var pString = parameter as string;
                if (pString == null)
                {
                    throw new NotImplementedException(
                        string.Format("Parameter of type {0} is not supported by ToString converter of DateTime",
                            parameter.GetType().Name));
                }
                // The culture argument is ignored, so the format is applied with the current
                // thread culture.
                return ((DateTime) value).ToString((string) parameter);
            }

            throw new NotImplementedException(string.Format("Parameterized converter is not supported by {0} type", value.GetType().Name));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
