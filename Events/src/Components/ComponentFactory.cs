/*
 * Creates component instances by name, using a name-to-type map built once by reflection.
 * CreateComponent looks up the type through GetComponentType and instantiates it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Events.Components
{
	public class ComponentFactory
	{
		/// <summary>
		/// Built once when the class is first used, from this assembly's types that carry
		/// ComponentAttribute and implement IComponent, keyed by the attribute's Name; two types
		/// with the same Name would make ToDictionary throw during that initialization.
		/// </summary>
		static readonly IReadOnlyDictionary<string, Type> _componentTypesByAttribute = new ReadOnlyDictionary<string, Type>(typeof(ComponentFactory).GetTypeInfo().Assembly.DefinedTypes
			.Where(t => t.GetCustomAttributes(typeof(ComponentAttribute), false).Any() &&
			            t.ImplementedInterfaces.Contains(typeof(IComponent)))
            .ToDictionary(t => ((ComponentAttribute) t.GetCustomAttribute(typeof(ComponentAttribute), false)).Name, t => t.AsType()));

		public ComponentFactory()
		{
		}

		public IComponent CreateComponent(string componentName)
		{
			if (componentName == null) throw new ArgumentNullException("componentName");

			var componentType = GetComponentType(componentName);

			// An unknown name yields null; a found type needs a public parameterless constructor
			// for Activator.
			return componentType != null ? Activator.CreateInstance(componentType) as IComponent : null;
		}

		public Type GetComponentType(string componentName)
		{
			if (componentName == null) throw new ArgumentNullException("componentName");

			// Names are matched by case-sensitive ordinal string equality, scanning the map; no
			// match returns null.
			return _componentTypesByAttribute.Any(kv => componentName.Equals (kv.Key)) ? _componentTypesByAttribute.First(kv => componentName.Equals (kv.Key)).Value : null;
		}
	}
}
