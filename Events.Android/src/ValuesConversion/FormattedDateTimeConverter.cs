/*
 * Binding converter that formats a DateTime with the ToDayOfWeekDayAndMonth extension, ignoring
 * the converter parameter and culture.
 */
namespace Events.Android.ValuesConversion
{
	using System;
	using System.Globalization;

	using Events.Utils;

	using MvvmCross.Platform.Converters;

	public sealed class FormattedDateTimeConverter : MvxValueConverter<DateTime, string>
	{
		public FormattedDateTimeConverter()
		{
		}

		protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
		{
			return value.ToDayOfWeekDayAndMonth();
		}
	}
}
