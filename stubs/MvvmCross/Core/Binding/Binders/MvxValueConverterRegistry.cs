// Stand-in for MvvmCross 4's converter lookup (MvvmCross.Binding.Binders).
//
// Converters are found by the name the platform registered them under.
using System.Collections.Generic;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.Binders
{
	public interface IMvxValueConverterLookup
	{
		IMvxValueConverter Find(string converterName);
	}

	public class MvxValueConverterRegistry : IMvxValueConverterLookup, IMvxValueConverterRegistry
	{
		private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

		/// <summary>
		/// Null when no converter has that name.
		/// </summary>
		public IMvxValueConverter Find(string converterName)
		{
			IMvxValueConverter converter;
			lock (_converters)
				_converters.TryGetValue(converterName, out converter);
			return converter;
		}

		public void AddOrOverwrite(string name, IMvxValueConverter converter)
		{
			lock (_converters)
				_converters[name] = converter;
		}
	}
}
