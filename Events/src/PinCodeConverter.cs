using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events
{
    /// <summary>
    /// Pin code converter.
    /// </summary>
    /// <remarks>
    /// To remove all spaces from text it accepts nothing or null as a parameter.
    /// To create 4-digit pin code converter you can use the parameter of 4 (or pass it
    /// to Ctor of the <see cref="PinCodeConverter"/>.
    /// Converter internally use <see cref="Int32"/> value, so pass parameter as integer
    /// </remarks>
    [ValueConverter(PinCodeConverter.Name)]
    public class PinCodeConverter : MvxValueConverter<string, string>
    {
        public const string Name = "PinCode";

        public PinCodeConverter()
        {
        }

        /// <summary>
        /// Groups the digits into blocks of the parameter's size. For example, "12345678" with 4
        /// becomes "1234 5678".
        /// </summary>
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no parameter the group size is int.MaxValue, so no spaces are inserted and the
            // result is the text with its spaces removed. A parameter of zero throws
            // DivideByZeroException on the next division.
            var numbers = parameter == null ? int.MaxValue : UnboxParameter(parameter);
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            var builder = new StringBuilder(value.Replace(" ", string.Empty));
            // Inserts from the last group back to the first, so earlier offsets are not shifted by
            // the spaces already added.
            foreach (var i in Enumerable.Range(0, builder.Length / numbers).Reverse())
            {
                builder.Insert(numbers * (i + 1), " ");
            }
            // Trim removes the space added after the last group when the length is an exact
            // multiple, as in "1234 5678 ".
            return builder.ToString().Trim();
        }

        protected override string ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : value.Replace(" ", string.Empty);
        }

        /// <summary>
        /// The binding parameter may arrive boxed as Int32, Int64 or a string, so each is handled.
        /// A long above Int32 range is truncated by the cast.
        /// </summary>
        private static int UnboxParameter(object parameter)
        {
            // in Android, converter param passes as Int64
            if (parameter is Int32)
            {
                return (int)parameter;
            }
            if (parameter is Int64)
            {
                return (int) (long) parameter;
            }
            return Int32.Parse(parameter.ToString());
        }
    }
}
