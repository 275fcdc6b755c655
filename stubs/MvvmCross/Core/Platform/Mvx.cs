// Stand-in for MvvmCross 4's static facade MvvmCross.Platform.Mvx over the IoC container and the trace.
using System;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform
{
	public static class Mvx
	{
		/// <summary>
		/// Any call made before a container exists throws an MvxException here. MvvmCross's facade
		/// uses the singleton instance as it is, so the same call fails there with a
		/// NullReferenceException.
		/// </summary>
		private static IMvxIoCProvider Provider
		{
			get
			{
				var provider = MvxSingleton<IMvxIoCProvider>.Instance;
				if (provider == null)
					throw new MvxException("The IoC container has not been created yet");
				return provider;
			}
		}

		public static bool CanResolve<T>() where T : class
		{
			return Provider.CanResolve<T>();
		}

		public static T Resolve<T>() where T : class
		{
			return Provider.Resolve<T>();
		}

		public static object Resolve(Type type)
		{
			return Provider.Resolve(type);
		}

		public static T GetSingleton<T>() where T : class
		{
			return Provider.GetSingleton<T>();
		}

		public static bool TryResolve<T>(out T resolved) where T : class
		{
			return Provider.TryResolve(out resolved);
		}

		public static void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
		{
			Provider.RegisterSingleton(theObject);
		}

		public static void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
		{
			Provider.RegisterSingleton(theConstructor);
		}

		public static void RegisterSingleton(Type interfaceType, object theObject)
		{
			Provider.RegisterSingleton(interfaceType, theObject);
		}

		public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
		{
			Provider.RegisterSingleton<TInterface>(() => Provider.IoCConstruct<TType>());
		}

		public static void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
		{
			Provider.RegisterSingleton(constructor);
		}

		public static void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
		{
			Provider.RegisterSingleton<TInterface>(Provider.IoCConstruct<TType>());
		}

		public static void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
		{
			Provider.RegisterType<TFrom, TTo>();
		}

		public static void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
		{
			Provider.RegisterType(constructor);
		}

		public static void RegisterType(Type interfaceType, Type constructType)
		{
			Provider.RegisterType(interfaceType, constructType);
		}

		public static T IocConstruct<T>() where T : class
		{
			return Provider.IoCConstruct<T>();
		}

		public static object IocConstruct(Type type)
		{
			return Provider.IoCConstruct(type);
		}

		public static void CallbackWhenRegistered<T>(Action<T> action) where T : class
		{
			Provider.CallbackWhenRegistered(action);
		}

		public static void Trace(string message, params object[] args)
		{
			MvxTrace.Trace(message, args);
		}

		public static void Warning(string message, params object[] args)
		{
			MvxTrace.Warning(message, args);
		}

		public static void Error(string message, params object[] args)
		{
			MvxTrace.Error(message, args);
		}

		public static Exception Exception(string message, params object[] args)
		{
			return new MvxException(message, args);
		}
	}

	/// <summary>
	/// The reflection flags of MvvmCross's portable profile; GetMethods takes them like System.Reflection's.
	/// </summary>
	[Flags]
	public enum BindingFlags
	{
		Instance = 4,
		Static = 8,
		Public = 16,
		NonPublic = 32,
		FlattenHierarchy = 64
	}

	public static class MvxReflectionExtensions
	{
		public static System.Reflection.MethodInfo[] GetMethods(this Type type, BindingFlags flags)
		{
			return type.GetMethods((System.Reflection.BindingFlags)flags);
		}
	}
}
