// Stand-in for MvvmCross 4's view type resolvers (MvvmCross.Binding.Droid.Binders.ViewTypeResolvers): which view
// class an element name of a binding layout stands for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Views;

namespace MvvmCross.Binding.Droid.Binders.ViewTypeResolvers
{
	public interface IMvxViewTypeResolver
	{
		Type Resolve(string tagName);
	}

	/// <summary>
	/// "Abbr.Name" with a registered abbreviation (Mvx., controls., ...) is Name in the abbreviated namespace; a
	/// name without a dot is looked for in each view namespace; any name may also be a full class name (in any
	/// case) of a view in the view assemblies, or a name the device's inflater knows.
	/// </summary>
	public class MvxViewTypeResolver : IMvxViewTypeResolver
	{
		private readonly Dictionary<string, Type> _types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, Type> _resolved = new Dictionary<string, Type>();

		public MvxViewTypeResolver()
		{
			ViewNamespaceAbbreviations = new Dictionary<string, string>();
			ViewNamespaces = new List<string>();
		}

		public IDictionary<string, string> ViewNamespaceAbbreviations { get; set; }
		public IList<string> ViewNamespaces { get; set; }

		public void AddAssembly(Assembly assembly)
		{
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException exception)
			{
				types = exception.Types.Where(t => t != null).ToArray();
			}
			lock (_types)
			{
				foreach (var type in types.Where(t => !t.IsAbstract && typeof(View).IsAssignableFrom(t)))
					_types[type.FullName.Replace('+', '.')] = type;
				_resolved.Clear();
			}
		}

		public Type Resolve(string tagName)
		{
			lock (_types)
			{
				Type type;
				if (!_resolved.TryGetValue(tagName, out type))
					_resolved[tagName] = type = Find(tagName);
				return type;
			}
		}

		private Type Find(string tagName)
		{
			foreach (var candidate in Candidates(tagName))
			{
				Type type;
				if (_types.TryGetValue(candidate, out type))
					return type;
				type = Android.Host.Inflation.FindViewType(candidate);
				if (type != null)
					return type;
			}
			return null;
		}

		private IEnumerable<string> Candidates(string tagName)
		{
			var dot = tagName.LastIndexOf('.');
			if (dot < 0)
			{
				foreach (var ns in ViewNamespaces)
					yield return ns + "." + tagName;
				yield break;
			}
			var prefix = tagName.Substring(0, dot);
			var abbreviation = ViewNamespaceAbbreviations.FirstOrDefault(p => string.Equals(p.Key, prefix, StringComparison.OrdinalIgnoreCase));
			if (abbreviation.Value != null)
				yield return abbreviation.Value + tagName.Substring(dot);
			yield return tagName;
		}
	}
}
