using System;
using System.Linq;
using System.Reflection;
using Events.ValuesConversion;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace Events.Android
{
	/// <summary>
	/// Start-up registrations taken from the app's own types.
	/// </summary>
	internal static class InitializationHelper
	{
		private static readonly string[] ConverterSuffixes = { "ValueConverter", "Converter" };

		/// <summary>
		/// Registers every value converter of the assembly under the name bindings use: the one
		/// its [ValueConverter] gives, else its class name without the ValueConverter or Converter
		/// suffix. A converter whose constructor takes services gets them from the container.
		/// </summary>
		public static void FillValueConverters(IMvxValueConverterRegistry registry, Assembly assembly)
		{
			var converterTypes = assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
				&& typeof(IMvxValueConverter).IsAssignableFrom(t));

			foreach (var type in converterTypes)
			{
				var converter = type.GetConstructor(Type.EmptyTypes) != null
					? Activator.CreateInstance(type)
					: Mvx.IocConstruct(type);
				registry.AddOrOverwrite(ConverterName(type), (IMvxValueConverter)converter);
			}
		}

		private static string ConverterName(Type type)
		{
			var attribute = type.GetCustomAttribute<ValueConverterAttribute>();
			if (attribute != null)
				return attribute.Name;

			var name = type.Name;
			var suffix = ConverterSuffixes.FirstOrDefault(s => name.EndsWith(s, StringComparison.Ordinal) && name.Length > s.Length);
			return suffix == null ? name : name.Substring(0, name.Length - suffix.Length);
		}
	}
}
