// Stand-in for MvvmCross 4's bundles (MvvmCross.Core.ViewModels.MvxBundle).
//
// String dictionaries that carry navigation parameters and saved state, read back into objects and method arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Core.Platform;

namespace MvvmCross.Core.ViewModels
{
	public interface IMvxBundle
	{
		IDictionary<string, string> Data { get; }
		void Write(object toStore);
		T Read<T>() where T : new();
		object Read(Type type);
		IEnumerable<object> CreateArgumentList(IEnumerable<ParameterInfo> requiredParameters, string debugText);
	}

	public class MvxBundle : IMvxBundle
	{
		public MvxBundle()
			: this(new Dictionary<string, string>())
		{
		}

		public MvxBundle(IDictionary<string, string> data)
		{
			Data = data ?? new Dictionary<string, string>();
		}

		public IDictionary<string, string> Data { get; set; }

		/// <summary>
		/// Adds the object's simple properties to the data, replacing values of the same name.
		/// </summary>
		public void Write(object toStore)
		{
			foreach (var pair in toStore.ToSimplePropertyDictionary())
				Data[pair.Key] = pair.Value;
		}

		public T Read<T>() where T : new()
		{
			return (T)Read(typeof(T));
		}

		public object Read(Type type)
		{
			return MvxSimpleTypes.Read(Data, type);
		}

		/// <summary>
		/// One argument per parameter: a simple one is parsed from the value of its name (a missing one takes
		/// its declared default), a complex one is built and filled from the data.
		/// </summary>
		public IEnumerable<object> CreateArgumentList(IEnumerable<ParameterInfo> requiredParameters, string debugText)
		{
			var arguments = new List<object>();
			foreach (var parameter in requiredParameters)
			{
				string text;
				var type = parameter.ParameterType;
				if (!MvxSimpleTypes.IsSimple(type))
					arguments.Add(Read(type));
				else if (Data.TryGetValue(parameter.Name, out text))
					arguments.Add(MvxSimpleTypes.FromText(text, type));
				else if (parameter.HasDefaultValue)
					arguments.Add(parameter.DefaultValue);
				else
					arguments.Add(type.IsValueType ? Activator.CreateInstance(type) : null);
			}
			return arguments;
		}
	}
}
