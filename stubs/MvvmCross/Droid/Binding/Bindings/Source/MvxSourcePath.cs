// Stand-in for MvvmCross 4's source property paths (MvvmCross.Binding.Bindings.Source).
//
// A path is read through properties and indexers ("Logo.LogoType", "Items[0].Name", "Map[key]", "." for the
// source itself); every object along it that raises PropertyChanged or CollectionChanged is listened to, and the
// path is read again and reported as changed when any of them changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Source
{
	/// <summary>
	/// The path text is split once into name and indexer tokens, and each read walks them afresh
	/// from the data context through properties, lists, dictionaries and indexers. Setting
	/// DataContext, and any change event on the path, drops the old listeners and subscribes again
	/// along the current objects before Changed is raised. SetValue writes only the last step,
	/// after MvxValueConversion, which hands back an unconvertible value unchanged; a property
	/// setter is skipped when the result still does not fit its type. After Dispose, Subscribe and
	/// OnChanged do nothing.
	/// </summary>
	public sealed class MvxSourcePath : IDisposable
	{
		private sealed class Token
		{
			public string Name;
			public object Index;
			public bool IsIndexer => Name == null;
		}

		private readonly List<Token> _tokens;
		private readonly List<Action> _unsubscribers = new List<Action>();
		private object _dataContext;
		private bool _disposed;

		public MvxSourcePath(string path)
		{
			Path = path ?? string.Empty;
			_tokens = Parse(Path);
		}

		public string Path { get; private set; }

		public event EventHandler Changed;

		public object DataContext
		{
			get { return _dataContext; }
			set
			{
				_dataContext = value;
				Subscribe();
			}
		}

		/// <summary>
		/// False when something on the path is null or missing.
		/// </summary>
		public bool TryGetValue(out object value)
		{
			value = _dataContext;
			foreach (var token in _tokens)
			{
				if (value == null || !TryRead(value, token, out value))
				{
					value = null;
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The declared type of the last step (object when it cannot be told).
		/// </summary>
		public Type SourceType
		{
			get
			{
				object parent;
				if (_tokens.Count == 0 || !TryGetParent(out parent))
				{
					object value;
					return TryGetValue(out value) && value != null ? value.GetType() : typeof(object);
				}
				var last = _tokens[_tokens.Count - 1];
				if (!last.IsIndexer)
				{
					var property = FindProperty(parent.GetType(), last.Name);
					if (property != null)
						return property.PropertyType;
				}
				return typeof(object);
			}
		}

		/// <summary>
		/// Writes the value into the last property or indexer of the path, converted to its type; a read-only or
		/// unreachable target is left alone.
		/// </summary>
		public void SetValue(object value)
		{
			object parent;
			if (_tokens.Count == 0 || !TryGetParent(out parent))
				return;
			var last = _tokens[_tokens.Count - 1];
			if (!last.IsIndexer)
			{
				var property = FindProperty(parent.GetType(), last.Name);
				if (property == null || property.SetMethod == null || !property.SetMethod.IsPublic)
					return;
				var converted = MvxValueConversion.ToType(value, property.PropertyType);
				if (converted == null || property.PropertyType.IsInstanceOfType(converted) || Nullable.GetUnderlyingType(property.PropertyType) != null)
					property.SetValue(parent, converted);
				return;
			}
			var list = parent as IList;
			if (list != null && last.Index is int)
			{
				list[(int)last.Index] = value;
				return;
			}
			var dictionary = parent as IDictionary;
			if (dictionary != null)
			{
				dictionary[last.Index] = value;
				return;
			}
			var indexer = FindIndexer(parent.GetType(), last.Index);
			if (indexer != null && indexer.CanWrite)
				indexer.SetValue(parent, MvxValueConversion.ToType(value, indexer.PropertyType),
					new[] { MvxValueConversion.ToType(last.Index, indexer.GetIndexParameters()[0].ParameterType) });
		}

		public void Dispose()
		{
			_disposed = true;
			Unsubscribe();
			Changed = null;
		}

		private bool TryGetParent(out object parent)
		{
			parent = _dataContext;
			for (var i = 0; i < _tokens.Count - 1; i++)
			{
				if (parent == null || !TryRead(parent, _tokens[i], out parent))
					return false;
			}
			return parent != null;
		}

		private void Unsubscribe()
		{
			foreach (var unsubscribe in _unsubscribers)
				unsubscribe();
			_unsubscribers.Clear();
		}

		/// <summary>
		/// Listens to every object on the path for a change of the step read from it.
		/// </summary>
		private void Subscribe()
		{
			Unsubscribe();
			if (_disposed)
				return;
			var current = _dataContext;
			foreach (var token in _tokens)
			{
				if (current == null)
					break;
				var notifying = current as INotifyPropertyChanged;
				if (notifying != null)
				{
					var name = token.Name;
					PropertyChangedEventHandler handler = (s, e) =>
					{
						if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name
							|| (name == null && (e.PropertyName == "Item[]" || e.PropertyName == "Item" || e.PropertyName == "Count")))
							OnChanged();
					};
					notifying.PropertyChanged += handler;
					_unsubscribers.Add(() => notifying.PropertyChanged -= handler);
				}
				var collection = current as INotifyCollectionChanged;
				if (collection != null && token.IsIndexer)
				{
					NotifyCollectionChangedEventHandler handler = (s, e) => OnChanged();
					collection.CollectionChanged += handler;
					_unsubscribers.Add(() => collection.CollectionChanged -= handler);
				}
				if (!TryRead(current, token, out current))
					break;
			}
		}

		private void OnChanged()
		{
			if (_disposed)
				return;
			Subscribe();
			Changed?.Invoke(this, EventArgs.Empty);
		}

		private static bool TryRead(object source, Token token, out object value)
		{
			value = null;
			if (!token.IsIndexer)
			{
				var property = FindProperty(source.GetType(), token.Name);
				if (property == null || property.GetMethod == null)
					return false;
				value = property.GetValue(source);
				return true;
			}
			var list = source as IList;
			if (list != null && token.Index is int)
			{
				var index = (int)token.Index;
				if (index < 0 || index >= list.Count)
					return false;
				value = list[index];
				return true;
			}
			var dictionary = source as IDictionary;
			if (dictionary != null)
			{
				var key = dictionary.Keys.Cast<object>().FirstOrDefault(k => Equals(k, token.Index) || Equals(k?.ToString(), token.Index?.ToString()));
				if (key == null)
					return false;
				value = dictionary[key];
				return true;
			}
			var indexer = FindIndexer(source.GetType(), token.Index);
			if (indexer == null)
				return false;
			try
			{
				value = indexer.GetValue(source, new[] { MvxValueConversion.ToType(token.Index, indexer.GetIndexParameters()[0].ParameterType) });
				return true;
			}
			catch (TargetInvocationException)
			{
				return false;
			}
		}

		/// <summary>
		/// The public instance property of that name declared nearest to the type (a 'new' property hides the base one).
		/// </summary>
		internal static PropertyInfo FindProperty(Type type, string name)
		{
			for (var current = type; current != null; current = current.BaseType)
			{
				var property = current.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (property != null && property.GetIndexParameters().Length == 0)
					return property;
			}
			return type.GetInterfaces().Select(i => i.GetProperty(name)).FirstOrDefault(p => p != null);
		}

		private static PropertyInfo FindIndexer(Type type, object index)
		{
			var indexers = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 1).ToList();
			return indexers.FirstOrDefault(p => p.GetIndexParameters()[0].ParameterType.IsInstanceOfType(index))
				?? indexers.FirstOrDefault(p => p.GetIndexParameters()[0].ParameterType == typeof(string))
				?? indexers.FirstOrDefault();
		}

		private static List<Token> Parse(string path)
		{
			var tokens = new List<Token>();
			var text = path.Trim();
			var i = 0;
			while (i < text.Length)
			{
				var c = text[i];
				if (c == '.' || char.IsWhiteSpace(c))
				{
					i++;
					continue;
				}
				if (c == '[')
				{
					var end = text.IndexOf(']', i);
					if (end < 0)
						throw new FormatException("Unclosed indexer in binding path " + path);
					var inner = text.Substring(i + 1, end - i - 1).Trim();
					int number;
					object index = inner.Length > 1 && (inner[0] == '"' || inner[0] == '\'') ? inner.Substring(1, inner.Length - 2)
						: int.TryParse(inner, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? (object)number : inner;
					tokens.Add(new Token { Index = index });
					i = end + 1;
					continue;
				}
				var start = i;
				while (i < text.Length && text[i] != '.' && text[i] != '[')
					i++;
				tokens.Add(new Token { Name = text.Substring(start, i - start).Trim() });
			}
			return tokens;
		}
	}

	/// <summary>
	/// Brings a value to a wanted type as bindings do: same type kept, null to the type's default, text and
	/// numbers converted invariantly, enums by name or number; what cannot be converted is given back unchanged.
	/// </summary>
	public static class MvxValueConversion
	{
		public static object ToType(object value, Type type)
		{
			if (type == null || type == typeof(object))
				return value;
			if (value == null)
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			var underlying = Nullable.GetUnderlyingType(type) ?? type;
			try
			{
				if (underlying == typeof(string))
					return value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.CurrentCulture) : value.ToString();
				if (underlying.IsEnum)
				{
					if (value is string)
						return Enum.Parse(underlying, (string)value, true);
					return Enum.ToObject(underlying, Convert.ToInt64(value, CultureInfo.InvariantCulture));
				}
				if (value is string && ((string)value).Length == 0 && underlying.IsValueType)
					return Activator.CreateInstance(underlying);
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
					return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
			}
			catch (Exception exception) when (exception is FormatException || exception is InvalidCastException || exception is OverflowException || exception is ArgumentException)
			{
			}
			return value;
		}
	}
}
