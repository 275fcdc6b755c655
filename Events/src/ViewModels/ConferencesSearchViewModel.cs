/*
 * View model for a conference search screen. It holds the search text, exposes a results
 * collection for binding, and has a command that opens the selected conference through that item's
 * own OpenCommand.
 */
using System;
using Events.DataBindings;
using Events.Logging;
using Events.PlatformBridge;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
	public sealed class ConferencesSearchViewModel : MvxViewModel
	{
		private readonly IAlertService _alertService;
		private readonly ILogger _logger;
		/// <summary>
		/// The collection instance is created once and never replaced, so bindings to SearchResults
		/// stay attached to it.
		/// </summary>
		private readonly SimpleObservableCollection<ConferenceViewModel> _searchResults = new SimpleObservableCollection<ConferenceViewModel>();
		private string _searchString;
		private MvxCommand<ConferenceViewModel> _itemSelectedCommand;

		public ConferencesSearchViewModel(
			IAlertService alertService, 
			ILogger logger)
		{
			_alertService = alertService;
			_logger = logger;
		}

		public string SearchString
		{
			get { return _searchString; }
			set
			{
				// Null or unchanged text is ignored, so the change event and Update run only for a
				// new non-null value.
				if (value != null && !value.Equals(_searchString))
				{
					_searchString = value;
					RaisePropertyChanged(() => SearchString);

					Update();
				}
			}
		}

		public IMvxCommand ItemSelectedCommand
		{
			get
			{
				// The command is created on first access and then reused, so every binding gets
				// the same instance.
				_itemSelectedCommand = _itemSelectedCommand ?? new MvxCommand<ConferenceViewModel>(item =>
				{
					// Opening is passed on to the selected item's OpenCommand with a null
					// parameter.
					item.OpenCommand.Execute(null);
				});

				return _itemSelectedCommand;
			}
		}

		public IObservableCollection<ConferenceViewModel> SearchResults
		{
			get { return _searchResults; }
		}

		private void Update()
		{
		}
	}
}
