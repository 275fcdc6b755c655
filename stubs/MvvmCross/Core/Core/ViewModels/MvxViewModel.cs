// Stand-in for MvvmCross 4's view models, locator, loader, application and app start (MvvmCross.Core.ViewModels).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BindingFlags = System.Reflection.BindingFlags;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Core.ViewModels
{
	public interface IMvxViewModel
	{
		MvxRequestedBy RequestedBy { get; set; }
		void Init(IMvxBundle parameters);
		void ReloadState(IMvxBundle state);
		void SaveState(IMvxBundle state);
		void Start();
	}

	public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
	{
		public MvxRequestedBy RequestedBy { get; set; }

		public void Init(IMvxBundle parameters)
		{
			InitFromBundle(parameters);
		}

		public void ReloadState(IMvxBundle state)
		{
			ReloadFromBundle(state);
		}

		public void SaveState(IMvxBundle state)
		{
			SaveStateToBundle(state);
		}

		public virtual void Start()
		{
		}

		protected virtual void InitFromBundle(IMvxBundle parameters)
		{
		}

		protected virtual void ReloadFromBundle(IMvxBundle state)
		{
		}

		protected virtual void SaveStateToBundle(IMvxBundle bundle)
		{
		}
	}

	public class MvxNullViewModel : MvxViewModel
	{
	}

	public static class MvxViewModelExtensions
	{
		/// <summary>
		/// Calls each public instance method of that name with arguments made from the bundle; the lifecycle
		/// methods that take the bundle itself are left to the caller.
		/// </summary>
		public static void CallBundleMethods(this IMvxViewModel viewModel, string methodName, IMvxBundle bundle)
		{
			// Methods whose only parameter is an IMvxBundle are skipped here. MvvmCross invokes
			// them with the bundle itself.
			var methods = viewModel.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.Where(m => m.Name == methodName && !m.IsGenericMethodDefinition)
				.Where(m => { var p = m.GetParameters(); return !(p.Length == 1 && p[0].ParameterType == typeof(IMvxBundle)); });
			foreach (var method in methods.ToList())
			{
				var arguments = bundle.CreateArgumentList(method.GetParameters(), viewModel.GetType().Name + "." + methodName);
				method.Invoke(viewModel, BindingFlags.DoNotWrapExceptions, null, arguments.ToArray(), null);
			}
		}

		/// <summary>
		/// The state the view model saves: what SaveStateToBundle writes and the objects its SaveState() methods return.
		/// </summary>
		public static IMvxBundle SaveStateBundle(this IMvxViewModel viewModel)
		{
			var bundle = new MvxBundle();
			viewModel.SaveState(bundle);
			var methods = viewModel.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.Where(m => m.Name == "SaveState" && m.ReturnType != typeof(void) && m.GetParameters().Length == 0);
			foreach (var method in methods)
			{
				var saved = method.Invoke(viewModel, BindingFlags.DoNotWrapExceptions, null, null, null);
				if (saved != null)
					bundle.Write(saved);
			}
			return bundle;
		}
	}

	public interface IMvxViewModelLocator
	{
		IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState);
	}

	/// <summary>
	/// Builds the view model through the IoC container, calls its Init methods with the parameters, then (with
	/// saved state) its ReloadState methods, then Start.
	/// </summary>
	public class MvxDefaultViewModelLocator : IMvxViewModelLocator
	{
		/// <summary>
		/// Exceptions from construction and from the lifecycle calls reach the caller as thrown.
		/// The MvvmCross locator wraps them in MvxException.
		/// </summary>
		public virtual IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState)
		{
			var viewModel = (IMvxViewModel)Mvx.IocConstruct(viewModelType);
			parameterValues = parameterValues ?? new MvxBundle();
			viewModel.CallBundleMethods("Init", parameterValues);
			viewModel.Init(parameterValues);
			if (savedState != null)
			{
				viewModel.CallBundleMethods("ReloadState", savedState);
				viewModel.ReloadState(savedState);
			}
			viewModel.Start();
			return viewModel;
		}
	}

	public interface IMvxViewModelLoader
	{
		IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
	}

	/// <summary>
	/// Loads through the locator of the registered IMvxApplication (a default locator when there is none).
	/// </summary>
	public class MvxViewModelLoader : IMvxViewModelLoader
	{
		public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
		{
			if (request.ViewModelType == typeof(MvxNullViewModel))
				return new MvxNullViewModel();
			IMvxApplication application;
			var locator = Mvx.TryResolve(out application) ? application.FindViewModelLocator(request) : new MvxDefaultViewModelLocator();
			var viewModel = locator.Load(request.ViewModelType, new MvxBundle(request.ParameterValues), savedState);
			if (viewModel == null)
				throw new MvxException("Failed to load view model for type {0}", request.ViewModelType);
			viewModel.RequestedBy = request.RequestedBy;
			return viewModel;
		}
	}

	public interface IMvxAppStart
	{
		void Start(object hint = null);
	}

	public class MvxAppStart<TViewModel> : MvxNavigatingObject, IMvxAppStart
		where TViewModel : IMvxViewModel
	{
		public void Start(object hint = null)
		{
			// Here the hint becomes the view model's parameters. The default MvvmCross app start
			// ignores the hint.
			ShowViewModel<TViewModel>(hint);
		}
	}

	public interface IMvxApplication
	{
		void Initialize();
		IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request);
	}

	public class MvxApplication : IMvxApplication
	{
		private readonly IMvxViewModelLocator _defaultLocator = new MvxDefaultViewModelLocator();

		public virtual void Initialize()
		{
		}

		public IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request)
		{
			return _defaultLocator;
		}

		protected void RegisterAppStart(IMvxAppStart appStart)
		{
			Mvx.RegisterSingleton(appStart);
		}

		protected void RegisterAppStart<TViewModel>()
			where TViewModel : IMvxViewModel
		{
			RegisterAppStart(new MvxAppStart<TViewModel>());
		}

		protected IEnumerable<Type> CreatableTypes()
		{
			return CreatableTypes(GetType().Assembly);
		}

		protected IEnumerable<Type> CreatableTypes(Assembly assembly)
		{
			return assembly.CreatableTypes();
		}
	}
}
