// Stand-in for MvvmCross 4's Visibility plugin (MvvmCross.Plugins.Visibility).
//
// Converters from "truthy" values to visibility: MvxVisibility, or the platform's own value when its plugin registers IMvxNativeVisibility.
using System;
using System.Globalization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Visibility
{
	public enum MvxVisibility
	{
		Visible,
		Collapsed
	}

	public interface IMvxNativeVisibility
	{
		object ToNative(MvxVisibility visibility);
	}

	public abstract class MvxBaseVisibilityValueConverter : MvxValueConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var visibility = IsVisible(value, parameter) ? MvxVisibility.Visible : MvxVisibility.Collapsed;
			IMvxNativeVisibility native;
			return Mvx.TryResolve(out native) ? native.ToNative(visibility) : visibility;
		}

		protected abstract bool IsVisible(object value, object parameter);

		/// <summary>
		/// Null, false, zero and the empty string are false; other values of those types are true, and any other
		/// object gives defaultValue.
		/// </summary>
		protected virtual bool IsATrueValue(object value, object parameter, bool defaultValue)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool)value;
			var text = value as string;
			if (text != null)
				return text.Length > 0;
			if (value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal)
				return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
			return defaultValue;
		}
	}

	public class MvxVisibilityValueConverter : MvxBaseVisibilityValueConverter
	{
		protected override bool IsVisible(object value, object parameter)
		{
			return IsATrueValue(value, parameter, true);
		}
	}

	public class MvxInvertedVisibilityValueConverter : MvxBaseVisibilityValueConverter
	{
		protected override bool IsVisible(object value, object parameter)
		{
			return !IsATrueValue(value, parameter, true);
		}
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		/// <summary>
		/// The platform's plugin registers IMvxNativeVisibility.
		/// </summary>
		public void EnsureLoaded()
		{
			Mvx.Resolve<IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
		}
	}
}
