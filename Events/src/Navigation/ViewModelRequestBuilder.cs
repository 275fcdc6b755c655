/*
 * Collects navigation parameters, presentation values and a requested-by marker for one view model
 * type, then shows it through a private MvxNavigatingObject subclass that exposes the protected
 * ShowViewModel. Each With method changes the builder in place and returns it for chaining.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Navigation
{
	public sealed class ViewModelRequestBuilder<TViewModel> where TViewModel : IMvxViewModel
	{
		private sealed class MvxNavigator : MvxNavigatingObject
		{
			public void Show(IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
			{
				ShowViewModel<TViewModel>(parameterBundle, presentationBundle, requestedBy);
			}
		}

		private readonly MvxBundle _parameterBundle = new MvxBundle();
		private readonly MvxBundle _presentationBundle = new MvxBundle();
		private readonly MvxRequestedBy _requestedBy = new MvxRequestedBy();

		public ViewModelRequestBuilder<TViewModel> WithRequestedBy(MvxRequestedByType type, string additional = null)
		{
			_requestedBy.Type = type;
			_requestedBy.AdditionalInfo = additional;
			return this;
		}

		public ViewModelRequestBuilder<TViewModel> WithParameter(string key, string value)
		{
			// A repeated key overwrites the earlier value.
			_parameterBundle.Data[key] = value;
			return this;
		}

		public ViewModelRequestBuilder<TViewModel> WithPresentationValue(string key, string value)
		{
			_presentationBundle.Data[key] = value;
			return this;
		}

		public ViewModelRequestBuilder<TViewModel> WithPresentationFlag(string key)
		{
			// The flag is stored as the string True, so readers can parse it with bool.Parse.
			_presentationBundle.Data[key] = bool.TrueString;
			return this;
		}

		public void Show()
		{
			// Show can be called more than once; each call sends the bundles as they stand at that
			// moment.
			new MvxNavigator().Show(_parameterBundle, _presentationBundle, _requestedBy);
		}
	}
}
