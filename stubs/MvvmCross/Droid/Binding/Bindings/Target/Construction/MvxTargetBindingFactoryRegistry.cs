// Stand-in for MvvmCross 4's target binding factories (MvvmCross.Binding.Bindings.Target.Construction).
//
// A binding for (target, name) comes from a factory registered for the target's type (or a base type or an
// interface of it) and that name; else from a property of that name; else from an event of that name (to a command).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Binding.Bindings.Source;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
	public class MvxTypeAndNamePair
	{
		public MvxTypeAndNamePair(Type type, string name)
		{
			Type = type;
			Name = name;
		}

		public Type Type { get; private set; }
		public string Name { get; private set; }
	}

	public interface IMvxPluginTargetBindingFactory
	{
		IEnumerable<MvxTypeAndNamePair> SupportedTypes { get; }
		IMvxTargetBinding CreateBinding(object target, string targetName);
	}

	public interface IMvxTargetBindingFactory
	{
		bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
	}

	public interface IMvxTargetBindingFactoryRegistry : IMvxTargetBindingFactory
	{
		void RegisterFactory(IMvxPluginTargetBindingFactory factory);
	}

	public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory
		where TTarget : class
	{
		private readonly string _targetName;
		private readonly Func<TTarget, IMvxTargetBinding> _creator;

		public MvxCustomBindingFactory(string targetName, Func<TTarget, IMvxTargetBinding> creator)
		{
			_targetName = targetName;
			_creator = creator;
		}

		public IEnumerable<MvxTypeAndNamePair> SupportedTypes
		{
			get { return new[] { new MvxTypeAndNamePair(typeof(TTarget), _targetName) }; }
		}

		public IMvxTargetBinding CreateBinding(object target, string targetName)
		{
			var typed = target as TTarget;
			// A target that is not a TTarget gives null here with no trace, whereas the MvvmCross
			// custom factory logs an error before it returns null.
			return typed == null ? null : _creator(typed);
		}
	}

	/// <summary>
	/// Property bindings made by a binding type with a (target, PropertyInfo) constructor.
	/// </summary>
	public class MvxSimplePropertyInfoTargetBindingFactory : IMvxPluginTargetBindingFactory
	{
		private readonly Type _bindingType;
		private readonly Type _targetType;
		private readonly string _targetName;

		public MvxSimplePropertyInfoTargetBindingFactory(Type bindingType, Type targetType, string targetName)
		{
			_bindingType = bindingType;
			_targetType = targetType;
			_targetName = targetName;
		}

		public IEnumerable<MvxTypeAndNamePair> SupportedTypes
		{
			get { return new[] { new MvxTypeAndNamePair(_targetType, _targetName) }; }
		}

		public IMvxTargetBinding CreateBinding(object target, string targetName)
		{
			var property = MvxSourcePath.FindProperty(target.GetType(), targetName);
			// A binding type whose constructor throws, or that is not an IMvxTargetBinding, throws
			// out of this stub, whereas MvvmCross catches the exception, traces it and returns
			// null.
			return property == null ? null : (IMvxTargetBinding)Activator.CreateInstance(_bindingType, target, property);
		}
	}

	public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
	{
		private readonly Dictionary<(Type, string), IMvxPluginTargetBindingFactory> _factories = new Dictionary<(Type, string), IMvxPluginTargetBindingFactory>();

		public void RegisterFactory(IMvxPluginTargetBindingFactory factory)
		{
			foreach (var supported in factory.SupportedTypes)
				_factories[(supported.Type, supported.Name)] = factory;
		}

		public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
		{
			binding = null;
			if (target == null || string.IsNullOrEmpty(targetName))
				return false;
			var type = target.GetType();
			foreach (var candidate in TypeAndBases(type))
			{
				IMvxPluginTargetBindingFactory factory;
				if (_factories.TryGetValue((candidate, targetName), out factory))
				{
					binding = factory.CreateBinding(target, targetName);
					if (binding != null)
						return true;
				}
			}
			var property = MvxSourcePath.FindProperty(type, targetName);
			if (property != null)
			{
				binding = new MvxPropertyInfoTargetBinding(target, property);
				return true;
			}
			if (type.GetEvent(targetName, BindingFlags.Public | BindingFlags.Instance) != null)
			{
				binding = new MvxEventNameTargetBinding(target, targetName);
				return true;
			}
			return false;
		}

		private static IEnumerable<Type> TypeAndBases(Type type)
		{
			for (var current = type; current != null; current = current.BaseType)
				yield return current;
			foreach (var implemented in type.GetInterfaces())
				yield return implemented;
		}
	}

	public static class MvxTargetBindingFactoryRegistryExtensions
	{
		public static void RegisterCustomBindingFactory<TTarget>(this IMvxTargetBindingFactoryRegistry registry, string customName, Func<TTarget, IMvxTargetBinding> creator)
			where TTarget : class
		{
			registry.RegisterFactory(new MvxCustomBindingFactory<TTarget>(customName, creator));
		}

		public static void RegisterPropertyInfoBindingFactory(this IMvxTargetBindingFactoryRegistry registry, Type bindingType, Type targetType, string targetName)
		{
			registry.RegisterFactory(new MvxSimplePropertyInfoTargetBindingFactory(bindingType, targetType, targetName));
		}
	}
}
