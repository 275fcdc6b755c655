// Stand-in for MvvmCross 4's fragment host lookup (MvvmCross.Droid.Shared.Presenter): for a view model, the fragment
// that shows it and the host activities (by view model) it may be shown in, from the [MvxFragment] attributes of
// the fragments in the given assemblies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Droid.Shared.Presenter
{
	public class FragmentHostRegistrationSettings
	{
		private readonly IEnumerable<Assembly> _assemblies;
		private Dictionary<Type, Type> _fragmentTypeByViewModel;

		public FragmentHostRegistrationSettings(IEnumerable<Assembly> assemblies)
		{
			_assemblies = assemblies;
		}

		private Dictionary<Type, Type> FragmentTypes
		{
			get
			{
				if (_fragmentTypeByViewModel == null)
				{
					var lookup = new Dictionary<Type, Type>();
					var fragments = _assemblies.SelectMany(a => a.ExceptionSafeGetTypes())
						.Where(t => t.IsClass && !t.IsAbstract && typeof(IMvxView).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(MvxFragmentAttribute), true).Length > 0);
					foreach (var fragmentType in fragments)
					{
						var viewModelType = fragmentType.FindAssociatedViewModelType();
						if (viewModelType != null && !lookup.ContainsKey(viewModelType))
							lookup[viewModelType] = fragmentType;
					}
					_fragmentTypeByViewModel = lookup;
				}
				return _fragmentTypeByViewModel;
			}
		}

		public bool IsTypeRegisteredAsFragment(Type viewModelType)
		{
			return viewModelType != null && FragmentTypes.ContainsKey(viewModelType);
		}

		public Type GetFragmentTypeAssociatedWith(Type viewModelType)
		{
			Type fragmentType;
			if (!FragmentTypes.TryGetValue(viewModelType, out fragmentType))
				throw new MvxException("No fragment is registered for {0}", viewModelType);
			return fragmentType;
		}

		/// <summary>
		/// True when the top activity shows one of the view models the fragment may be hosted by.
		/// </summary>
		public bool IsActualHostValid(Type forViewModelType)
		{
			return GetMvxFragmentAttributeAssociatedWithCurrentHost(forViewModelType, false) != null;
		}

		/// <summary>
		/// The host view model of the fragment's first [MvxFragment] attribute.
		/// </summary>
		public Type GetFragmentHostViewModelType(Type forViewModelType)
		{
			return Attributes(forViewModelType).First().ParentActivityViewModelType;
		}

		public MvxFragmentAttribute GetMvxFragmentAttributeAssociatedWithCurrentHost(Type fragmentViewModelType)
		{
			return GetMvxFragmentAttributeAssociatedWithCurrentHost(fragmentViewModelType, true);
		}

		private MvxFragmentAttribute GetMvxFragmentAttributeAssociatedWithCurrentHost(Type fragmentViewModelType, bool required)
		{
			// By the host activity's type: its view model is set only after it is loaded (and started) in OnCreate.
			var hostViewModelType = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity?.GetType().FindAssociatedViewModelType();
			var attribute = Attributes(fragmentViewModelType).FirstOrDefault(a => a.ParentActivityViewModelType == hostViewModelType);
			if (attribute == null && required)
				throw new MvxException("The current host ({0}) cannot show the fragment of {1}", hostViewModelType, fragmentViewModelType);
			return attribute;
		}

		private IEnumerable<MvxFragmentAttribute> Attributes(Type viewModelType)
		{
			return GetFragmentTypeAssociatedWith(viewModelType).GetCustomAttributes(typeof(MvxFragmentAttribute), true).Cast<MvxFragmentAttribute>();
		}
	}
}
