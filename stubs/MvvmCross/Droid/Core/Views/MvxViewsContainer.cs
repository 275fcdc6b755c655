// Stand-in for MvvmCross 4's view lookup and presenter interfaces (MvvmCross.Core.Views): which view shows which
// view model, and the typed view.
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Core.Views
{
	public interface IMvxView<TViewModel> : IMvxView
		where TViewModel : class, IMvxViewModel
	{
		new TViewModel ViewModel { get; set; }
	}

	public interface IMvxViewFinder
	{
		Type GetViewType(Type viewModelType);
	}

	public interface IMvxViewsContainer : IMvxViewFinder
	{
		void Add(Type viewModelType, Type viewType);
		void AddAll(IDictionary<Type, Type> lookup);
	}

	public interface IMvxViewPresenter
	{
		void Show(MvxViewModelRequest request);
		void ChangePresentation(MvxPresentationHint hint);
	}

	/// <summary>
	/// View types by view model type; the first view added for a view model stays.
	/// </summary>
	public abstract class MvxViewsContainer : IMvxViewsContainer
	{
		private readonly Dictionary<Type, Type> _bindingMap = new Dictionary<Type, Type>();

		public void Add(Type viewModelType, Type viewType)
		{
			lock (_bindingMap)
			{
				if (!_bindingMap.ContainsKey(viewModelType))
					_bindingMap[viewModelType] = viewType;
			}
		}

		public void AddAll(IDictionary<Type, Type> lookup)
		{
			foreach (var pair in lookup)
				Add(pair.Key, pair.Value);
		}

		public virtual Type GetViewType(Type viewModelType)
		{
			Type viewType;
			lock (_bindingMap)
			{
				if (viewModelType != null && _bindingMap.TryGetValue(viewModelType, out viewType))
					return viewType;
			}
			throw new MvxException("View Type not found for {0}", viewModelType);
		}
	}
}
