// Stand-in for MvvmCross 4's IoC container (MvvmCross.Platform.IoC).
//
// Singletons (eager and lazy), dynamic types, constructor injection and callbacks on registration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.IoC
{
	public interface IMvxIoCProvider
	{
		bool CanResolve<T>() where T : class;
		bool CanResolve(Type type);
		T Resolve<T>() where T : class;
		object Resolve(Type type);
		T GetSingleton<T>() where T : class;
		bool TryResolve<T>(out T resolved) where T : class;
		bool TryResolve(Type type, out object resolved);
		void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
		void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;
		void RegisterSingleton(Type interfaceType, object theObject);
		void RegisterSingleton(Type interfaceType, Func<object> theConstructor);
		void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
		void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class;
		void RegisterType(Type interfaceType, Type constructType);
		T IoCConstruct<T>() where T : class;
		object IoCConstruct(Type type);
		void CallbackWhenRegistered<T>(Action<T> action) where T : class;
	}

	/// <summary>
	/// Options of the container; the container takes them as MvvmCross does, none changes its behaviour here.
	/// </summary>
	public class MvxIocOptions
	{
	}

	public class MvxSimpleIoCContainer : MvxSingleton<IMvxIoCProvider>, IMvxIoCProvider
	{
		private readonly object _lock = new object();
		private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
		private readonly HashSet<Type> _singletons = new HashSet<Type>();
		private readonly Dictionary<Type, List<Action<object>>> _waiters = new Dictionary<Type, List<Action<object>>>();

		public MvxSimpleIoCContainer(MvxIocOptions options = null)
		{
		}

		public bool CanResolve<T>() where T : class
		{
			return CanResolve(typeof(T));
		}

		public bool CanResolve(Type type)
		{
			lock (_lock)
				return _resolvers.ContainsKey(type);
		}

		public T Resolve<T>() where T : class
		{
			return (T)Resolve(typeof(T));
		}

		public object Resolve(Type type)
		{
			object resolved;
			if (!TryResolve(type, out resolved))
				throw new MvxIoCResolveException("Failed to resolve type {0}", type.FullName);
			return resolved;
		}

		public T GetSingleton<T>() where T : class
		{
			lock (_lock)
			{
				if (!_singletons.Contains(typeof(T)))
					throw new MvxIoCResolveException("No singleton registered for type {0}", typeof(T).FullName);
			}
			return Resolve<T>();
		}

		public bool TryResolve<T>(out T resolved) where T : class
		{
			object item;
			var found = TryResolve(typeof(T), out item);
			resolved = (T)item;
			return found;
		}

		public bool TryResolve(Type type, out object resolved)
		{
			Func<object> resolver;
			lock (_lock)
				_resolvers.TryGetValue(type, out resolver);
			resolved = resolver == null ? null : resolver();
			return resolver != null;
		}

		public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
		{
			RegisterSingleton(typeof(TInterface), theObject);
		}

		public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
		{
			RegisterSingleton(typeof(TInterface), () => theConstructor());
		}

		public void RegisterSingleton(Type interfaceType, object theObject)
		{
			Register(interfaceType, () => theObject, true);
		}

		/// <summary>
		/// The object is built on the first resolve; a constructor that throws is tried again on the next one.
		/// </summary>
		public void RegisterSingleton(Type interfaceType, Func<object> theConstructor)
		{
			var creatorLock = new object();
			object instance = null;
			Register(interfaceType, () =>
			{
				lock (creatorLock)
					return instance ?? (instance = theConstructor());
			}, true);
		}

		public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
		{
			RegisterType(typeof(TFrom), typeof(TTo));
		}

		public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
		{
			Register(typeof(TInterface), () => constructor(), false);
		}

		public void RegisterType(Type interfaceType, Type constructType)
		{
			Register(interfaceType, () => IoCConstruct(constructType), false);
		}

		public T IoCConstruct<T>() where T : class
		{
			return (T)IoCConstruct(typeof(T));
		}

		/// <summary>
		/// Builds the type through its first public constructor, resolving each of its parameters.
		/// </summary>
		public object IoCConstruct(Type type)
		{
			var firstConstructor = type.GetConstructors().FirstOrDefault();
			if (firstConstructor == null)
				throw new MvxIoCResolveException("Failed to find constructor for type {0}", type.FullName);
			var parameters = GetIoCParameterValues(type, firstConstructor);
			// A constructor's exception reaches the caller unwrapped here. MvvmCross's container
			// instead catches the TargetInvocationException from Invoke and throws an
			// MvxIoCResolveException that holds it as the inner exception.
			return firstConstructor.Invoke(System.Reflection.BindingFlags.DoNotWrapExceptions, null, parameters.ToArray(), null);
		}

		public void CallbackWhenRegistered<T>(Action<T> action) where T : class
		{
			lock (_lock)
			{
				if (!_resolvers.ContainsKey(typeof(T)))
				{
					List<Action<object>> list;
					if (!_waiters.TryGetValue(typeof(T), out list))
						_waiters[typeof(T)] = list = new List<Action<object>>();
					list.Add(o => action((T)o));
					return;
				}
			}
			action(Resolve<T>());
		}

		protected virtual List<object> GetIoCParameterValues(Type type, ConstructorInfo firstConstructor)
		{
			var parameters = new List<object>();
			foreach (var parameter in firstConstructor.GetParameters())
			{
				object value;
				if (!TryResolve(parameter.ParameterType, out value))
				{
					if (!parameter.IsOptional)
						throw new MvxIoCResolveException("Failed to resolve parameter for parameter {0} of type {1} when creating {2}",
							parameter.Name, parameter.ParameterType.Name, type.FullName);
					value = Type.Missing;
				}
				parameters.Add(value);
			}
			return parameters;
		}

		private void Register(Type type, Func<object> resolver, bool singleton)
		{
			List<Action<object>> waiters;
			lock (_lock)
			{
				_resolvers[type] = resolver;
				if (singleton)
					_singletons.Add(type);
				else
					_singletons.Remove(type);
				if (_waiters.TryGetValue(type, out waiters))
					_waiters.Remove(type);
			}
			if (waiters != null)
				foreach (var waiter in waiters)
					waiter(resolver());
		}
	}
}
