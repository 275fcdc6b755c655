// Stand-in for MvvmCross 4's core binding builder (MvvmCross.Binding): registers the binding services, which the
// platform's builder fills.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Binding.Binders;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Combiners;
using MvvmCross.Binding.Parse.Binders.Source;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding
{
	public class MvxBindingBuilder
	{
		/// <summary>
		/// Each registry is filled before it is registered, so a set-up callback waiting for it adds to (and may
		/// overwrite) these defaults.
		/// </summary>
		public virtual void DoRegistration()
		{
			// This stub's DoRegistration registers only the parser, the binder and these four
			// registries. MvvmCross's own builder also creates the binding singleton cache and
			// registers source binding factories, the language binding parser, auto value
			// converters and platform parts, so anything that resolves those here fails.
			Mvx.RegisterSingleton<IMvxBindingDescriptionParser>(new MvxSwissBindingParser());
			Mvx.RegisterSingleton<IMvxBinder>(new MvxFromTextBinder());

			var converters = new MvxValueConverterRegistry();
			FillValueConverters(converters);
			Mvx.RegisterSingleton<IMvxValueConverterLookup>(converters);
			Mvx.RegisterSingleton<IMvxValueConverterRegistry>(converters);

			var combiners = new MvxValueCombinerRegistry();
			FillValueCombiners(combiners);
			Mvx.RegisterSingleton<IMvxValueCombinerLookup>(combiners);
			Mvx.RegisterSingleton<IMvxValueCombinerRegistry>(combiners);

			var names = new MvxBindingNameRegistry();
			FillBindingNames(names);
			Mvx.RegisterSingleton<IMvxBindingNameLookup>(names);
			Mvx.RegisterSingleton<IMvxBindingNameRegistry>(names);

			var targets = new MvxTargetBindingFactoryRegistry();
			FillTargetFactories(targets);
			Mvx.RegisterSingleton<IMvxTargetBindingFactory>(targets);
			Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targets);
		}

		protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
		{
		}

		protected virtual void FillValueCombiners(IMvxValueCombinerRegistry registry)
		{
			var defaults = registry as MvxValueCombinerRegistry;
			if (defaults != null)
				defaults.FillDefaults();
		}

		protected virtual void FillBindingNames(IMvxBindingNameRegistry registry)
		{
		}

		protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
		}
	}

	public static class MvxValueConverterRegistryExtensions
	{
		/// <summary>
		/// Registers every creatable converter class of the assemblies under its name without "Mvx" in front and
		/// "ValueConverter" or "Converter" at the end.
		/// </summary>
		public static void Fill(this IMvxValueConverterRegistry registry, IEnumerable<Assembly> assemblies)
		{
			foreach (var assembly in assemblies.Distinct())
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
				foreach (var type in types)
				{
					if (!type.IsClass || type.IsAbstract || type.ContainsGenericParameters || !typeof(IMvxValueConverter).IsAssignableFrom(type)
						|| type.GetConstructor(Type.EmptyTypes) == null)
						continue;
					registry.AddOrOverwrite(ConverterName(type), (IMvxValueConverter)Activator.CreateInstance(type));
				}
			}
		}

		public static string ConverterName(Type type)
		{
			var name = type.Name;
			if (name.StartsWith("Mvx", StringComparison.Ordinal) && name.Length > 3)
				name = name.Substring(3);
			foreach (var suffix in new[] { "ValueConverter", "Converter" })
			{
				if (name.EndsWith(suffix, StringComparison.Ordinal) && name.Length > suffix.Length)
					return name.Substring(0, name.Length - suffix.Length);
			}
			return name;
		}
	}
}
