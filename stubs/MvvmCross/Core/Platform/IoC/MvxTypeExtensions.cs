// Stand-in for MvvmCross 4's type-scanning registration helpers (MvvmCross.Platform.IoC.MvxTypeExtensions).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Platform.IoC
{
	public static class MvxTypeExtensions
	{
		public class ServiceTypeAndImplementationTypePair
		{
			public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
			{
				ServiceTypes = serviceTypes;
				ImplementationType = implementationType;
			}

			public List<Type> ServiceTypes { get; private set; }
			public Type ImplementationType { get; private set; }
		}

		/// <summary>
		/// The concrete classes of the assembly that have a public constructor.
		/// </summary>
		public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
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
			return types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructors().Length > 0);
		}

		public static IEnumerable<Type> WithAttribute<TAttribute>(this IEnumerable<Type> types)
			where TAttribute : Attribute
		{
			return types.Where(t => t.GetCustomAttributes(typeof(TAttribute), true).Any());
		}

		/// <summary>
		/// The types that can be assigned to TType (derive from it or implement it).
		/// </summary>
		public static IEnumerable<Type> Inherits<TType>(this IEnumerable<Type> types)
		{
			return types.Where(t => typeof(TType).IsAssignableFrom(t));
		}

		/// <summary>
		/// Pairs each type with every interface it implements.
		/// </summary>
		public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
		{
			return types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));
		}

		/// <summary>
		/// One instance per pair, built on the first resolve of any of its interfaces, serves all of them.
		/// </summary>
		public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
		{
			foreach (var pair in pairs)
			{
				var implementationType = pair.ImplementationType;
				var creatorLock = new object();
				object instance = null;
				Func<object> creator = () =>
				{
					lock (creatorLock)
						return instance ?? (instance = Mvx.IocConstruct(implementationType));
				};
				foreach (var serviceType in pair.ServiceTypes)
					Core.MvxSingleton<IMvxIoCProvider>.Instance.RegisterSingleton(serviceType, creator);
			}
		}

		/// <summary>
		/// One instance per pair, built now, serves all of its interfaces.
		/// </summary>
		public static void RegisterAsSingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
		{
			foreach (var pair in pairs)
			{
				var instance = Mvx.IocConstruct(pair.ImplementationType);
				foreach (var serviceType in pair.ServiceTypes)
					Mvx.RegisterSingleton(serviceType, instance);
			}
		}

		/// <summary>
		/// Every resolve of any of the pair's interfaces builds a new instance.
		/// </summary>
		public static void RegisterAsDynamic(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
		{
			foreach (var pair in pairs)
				foreach (var serviceType in pair.ServiceTypes)
					Mvx.RegisterType(serviceType, pair.ImplementationType);
		}
	}
}
