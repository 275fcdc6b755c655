/*
 * IoC container that changes how constructor arguments are resolved. For each parameter of the
 * chosen constructor, a CustomResolver attribute on the parameter's type takes priority, and its
 * resolver builds the value. Otherwise the container resolves the parameter normally. An optional
 * parameter that cannot be resolved receives Type.Missing, while a required one throws.
 */
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using System;
using Events.IOC;

namespace Events
{
	public sealed class MvxIocContainer :
		MvxSimpleIoCContainer 
	{
		public MvxIocContainer()
			: base (new MvxIocOptions())
		{
		}

		protected override System.Collections.Generic.List<object> GetIoCParameterValues (System.Type type, System.Reflection.ConstructorInfo firstConstructor)
		{
			var list = new System.Collections.Generic.List<object> ();
			foreach (var p in firstConstructor.GetParameters()) {
				object o;
				var resolverAttribute = p.ParameterType.GetCustomAttributes (typeof(CustomResolverAttribute), false)
					.FirstOrDefault () as CustomResolverAttribute;
				if (resolverAttribute != null) {
					// A new resolver is created for every such parameter. It is given both the
					// parameter type and the type being constructed.
					var resolver = (ICustomResolver)Activator.CreateInstance (resolverAttribute.ResolverType);
					o = resolver.Resolve (p.ParameterType, type);
				} else if (!TryResolve (p.ParameterType, out o)) {
					if (p.IsOptional)
						o = Type.Missing;
					else {
						throw new MvxIoCResolveException ("Failed to resolve parameter for parameter {0} of type {1} when creating {2}",
							p.Name,
							p.ParameterType.Name,
							type.FullName);
					}
				}
				// Values are added in parameter order, so the list lines up position by position
				// with the constructor's signature.
				list.Add (o);
			}
			return list;
		}

	}
}
