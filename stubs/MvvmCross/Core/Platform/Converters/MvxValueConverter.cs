// Stand-in for MvvmCross 4's value converters (MvvmCross.Platform.Converters).
//
// The untyped interface, the bases with typed overridables, and the registry the platform fills by name.
using System;
using System.Globalization;

namespace MvvmCross.Platform.Converters
{
	public interface IMvxValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}

	public interface IMvxValueConverterRegistry
	{
		void AddOrOverwrite(string name, IMvxValueConverter converter);
	}

	public abstract class MvxValueConverter : IMvxValueConverter
	{
		public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public abstract class MvxValueConverter<TFrom> : IMvxValueConverter
	{
		/// <summary>
		/// Exceptions from the cast or from the typed Convert reach the caller here. MvvmCross
		/// catches them and returns MvxBindingConstant.UnsetValue.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(value == null ? default(TFrom) : (TFrom)value, targetType, parameter, culture);
		}

		protected virtual object Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// A null value reaches the typed Convert as default(TFrom); the typed methods not overridden throw.
	/// </summary>
	public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
	{
		/// <summary>
		/// As in the one-type base, exceptions escape both Convert and ConvertBack here. MvvmCross
		/// turns them into MvxBindingConstant.UnsetValue.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(value == null ? default(TFrom) : (TFrom)value, targetType, parameter, culture);
		}

		protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return ConvertBack(value == null ? default(TTo) : (TTo)value, targetType, parameter, culture);
		}

		protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
