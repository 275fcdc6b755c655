// Stand-in for MvvmCross 4's MvxNotifyPropertyChanged and MvxNavigatingObject (MvvmCross.Core.ViewModels).
//
// Property changes are raised through the main-thread dispatcher; navigation goes through the platform's view dispatcher.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using MvvmCross.Core.Platform;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.ViewModels
{
	public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
	{
		/// <summary>
		/// This is fixed at true here. MvvmCross takes the starting value from its
		/// AlwaysRaiseInpcOnUserInterfaceThread setting.
		/// </summary>
		private bool _shouldAlwaysRaiseInpcOnUserInterfaceThread = true;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool ShouldAlwaysRaiseInpcOnUserInterfaceThread()
		{
			return _shouldAlwaysRaiseInpcOnUserInterfaceThread;
		}

		public void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value)
		{
			_shouldAlwaysRaiseInpcOnUserInterfaceThread = value;
		}

		/// <summary>
		/// An empty property name tells listeners that every property changed.
		/// </summary>
		public void RaiseAllPropertiesChanged()
		{
			RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));
		}

		public void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			var body = property.Body as UnaryExpression;
			var member = (MemberExpression)(body != null ? body.Operand : property.Body);
			RaisePropertyChanged(member.Member.Name);
		}

		public void RaisePropertyChanged([CallerMemberName] string whichProperty = "")
		{
			RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
		}

		public void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
		{
			if (ShouldAlwaysRaiseInpcOnUserInterfaceThread())
				InvokeOnMainThread(() => PropertyChanged?.Invoke(this, changedArgs));
			else
				PropertyChanged?.Invoke(this, changedArgs);
		}
	}

	public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
	{
		/// <summary>
		/// This is resolved from the container on each use. MvvmCross uses its main-thread
		/// dispatcher here, and ShowViewModel and ChangePresentation return false when there is
		/// none.
		/// </summary>
		protected IMvxViewDispatcher ViewDispatcher
		{
			get { return Mvx.Resolve<IMvxViewDispatcher>(); }
		}

		protected bool ChangePresentation(MvxPresentationHint hint)
		{
			return ViewDispatcher.ChangePresentation(hint);
		}

		protected bool Close(IMvxViewModel viewModel)
		{
			return ChangePresentation(new MvxClosePresentationHint(viewModel));
		}

		/// <summary>
		/// The parameters may be a string dictionary, a bundle or any object whose simple properties are taken.
		/// </summary>
		protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
			where TViewModel : IMvxViewModel
		{
			return ShowViewModel(typeof(TViewModel), parameterValuesObject, presentationBundle, requestedBy);
		}

		protected bool ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
			where TViewModel : IMvxViewModel
		{
			return ShowViewModel(typeof(TViewModel), new MvxBundle(parameterValues), presentationBundle, requestedBy);
		}

		protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
			where TViewModel : IMvxViewModel
		{
			return ShowViewModel(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy);
		}

		protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
		{
			var bundle = parameterValuesObject as IMvxBundle ?? new MvxBundle(parameterValuesObject.ToSimplePropertyDictionary());
			return ShowViewModel(viewModelType, bundle, presentationBundle, requestedBy);
		}

		protected bool ShowViewModel(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
		{
			return ViewDispatcher.ShowViewModel(new MvxViewModelRequest(viewModelType, parameterBundle, presentationBundle, requestedBy));
		}
	}
}
