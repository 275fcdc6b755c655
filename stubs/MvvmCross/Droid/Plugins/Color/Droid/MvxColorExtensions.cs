// Stand-in for MvvmCross 4's Color plugin on Android (MvvmCross.Plugins.Color.Droid): MvxColor as an Android colour,
// and the NativeColor converter bindings use.
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.UI;

namespace MvvmCross.Plugins.Color.Droid
{
	public static class MvxColorExtensions
	{
		public static Android.Graphics.Color ToAndroidColor(this MvxColor color)
		{
			return new Android.Graphics.Color(color.ARGB);
		}
	}

	public class MvxNativeColorValueConverter : MvxValueConverter<MvxColor, Android.Graphics.Color>
	{
		protected override Android.Graphics.Color Convert(MvxColor value, Type targetType, object parameter, CultureInfo culture)
		{
			return value == null ? Android.Graphics.Color.Transparent : value.ToAndroidColor();
		}
	}
}
