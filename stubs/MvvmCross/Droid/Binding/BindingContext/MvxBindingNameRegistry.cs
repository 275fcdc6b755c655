// Stand-in for MvvmCross 4's default binding names (MvvmCross.Binding.BindingContext): the target property a
// binding uses when it names none, per view type.
using System;
using System.Collections.Generic;

namespace MvvmCross.Binding.BindingContext
{
	public interface IMvxBindingNameLookup
	{
		bool TryLookup(Type type, out string name);
	}

	public interface IMvxBindingNameRegistry
	{
		void AddOrOverwrite(Type type, string name);
	}

	public class MvxBindingNameRegistry : IMvxBindingNameLookup, IMvxBindingNameRegistry
	{
		private readonly Dictionary<Type, string> _names = new Dictionary<Type, string>();

		public void AddOrOverwrite(Type type, string name)
		{
			_names[type] = name;
		}

		/// <summary>
		/// The name registered for the type or its nearest base type.
		/// </summary>
		public bool TryLookup(Type type, out string name)
		{
			for (var current = type; current != null; current = current.BaseType)
			{
				if (_names.TryGetValue(current, out name))
					return true;
			}
			name = null;
			return false;
		}
	}
}
