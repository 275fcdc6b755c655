/*
 * Maps true to Visible and false to Invisible, so a hidden view still keeps its space in the
 * layout instead of collapsing like Gone.
 */
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
	public class AndroidVisibilityConverter : MvxValueConverter<bool, global::Android.Views.ViewStates>
	{
		public AndroidVisibilityConverter()
		{
		}

		protected override global::Android.Views.ViewStates Convert(bool value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Invisible;
		}
	}
}
