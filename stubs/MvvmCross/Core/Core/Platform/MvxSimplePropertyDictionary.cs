// Stand-in for MvvmCross 4's MvvmCross.Core.Platform property-dictionary helpers.
//
// They turn objects into string dictionaries and back, as navigation parameters travel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Core.Platform
{
	public static class MvxSimplePropertyDictionaryExtensionMethods
	{
		/// <summary>
		/// The object's public readable properties of simple types (strings, numbers, enums, dates, Guid) as
		/// invariant text; null values are left out. A string dictionary is copied as it is.
		/// </summary>
		public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
		{
			var dictionary = new Dictionary<string, string>();
			if (input == null)
				return dictionary;
			var strings = input as IDictionary<string, string>;
			if (strings != null)
				return new Dictionary<string, string>(strings);
			foreach (var property in input.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				if (!property.CanRead || property.GetIndexParameters().Length > 0 || !MvxSimpleTypes.IsSimple(property.PropertyType))
					continue;
				var value = property.GetValue(input);
				if (value != null)
					dictionary[property.Name] = MvxSimpleTypes.ToText(value);
			}
			return dictionary;
		}
	}

	internal static class MvxSimpleTypes
	{
		public static bool IsSimple(Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
				|| type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
		}

		public static string ToText(object value)
		{
			if (value is DateTime)
				return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
			if (value is DateTimeOffset)
				return ((DateTimeOffset)value).ToString("o", CultureInfo.InvariantCulture);
			var formattable = value as IFormattable;
			return formattable != null && !value.GetType().IsEnum ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}

		/// <summary>
		/// Parses text written by ToText (or typed by hand) into the given simple type; null stays null.
		/// </summary>
		public static object FromText(string text, Type type)
		{
			var underlying = Nullable.GetUnderlyingType(type);
			if (text == null || (underlying != null && text.Length == 0))
				return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
			type = underlying ?? type;
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text, true);
			if (type == typeof(DateTime))
				return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			if (type == typeof(DateTimeOffset))
				return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			if (type == typeof(TimeSpan))
				return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
			if (type == typeof(Guid))
				return Guid.Parse(text);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Builds the type and sets its writable simple properties that the data names.
		/// </summary>
		public static object Read(IDictionary<string, string> data, Type type)
		{
			var result = Activator.CreateInstance(type);
			foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				string text;
				if (property.CanWrite && property.GetIndexParameters().Length == 0 && IsSimple(property.PropertyType)
					&& data.TryGetValue(property.Name, out text))
					property.SetValue(result, FromText(text, property.PropertyType));
			}
			return result;
		}
	}
}
