// Stand-in for MvvmCross 4's Android presenter and view dispatcher (MvvmCross.Droid.Views): a request becomes an
// intent for the view's activity, started from the top activity; a close hint finishes the view model's activity.
using Android.App;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Droid.Views
{
	public interface IMvxAndroidViewPresenter : IMvxViewPresenter
	{
	}

	public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
	{
		protected Activity Activity
		{
			get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; }
		}

		public virtual void Show(MvxViewModelRequest request)
		{
			Show(CreateIntentForRequest(request));
		}

		protected virtual Intent CreateIntentForRequest(MvxViewModelRequest request)
		{
			return Mvx.Resolve<IMvxAndroidViewModelRequestTranslator>().GetIntentFor(request);
		}

		protected virtual void Show(Intent intent)
		{
			var activity = Activity;
			if (activity == null)
			{
				MvxTrace.Warning("Cannot Resolve current top activity");
				return;
			}
			activity.StartActivity(intent);
		}

		public virtual void ChangePresentation(MvxPresentationHint hint)
		{
			var close = hint as MvxClosePresentationHint;
			if (close != null)
			{
				Close(close.ViewModelToClose);
				return;
			}
			MvxTrace.Warning("Hint ignored {0}", hint.GetType().Name);
		}

		/// <summary>
		/// Finishes the top activity when it shows that view model.
		/// </summary>
		public virtual void Close(IMvxViewModel viewModel)
		{
			var activity = Activity;
			var currentView = activity as IMvxView;
			if (currentView == null)
			{
				MvxTrace.Warning("Ignoring close for viewmodel - rootframe has no current page");
				return;
			}
			if (currentView.ViewModel != viewModel)
			{
				MvxTrace.Warning("Ignoring close for viewmodel - rootframe's current page is not the view for the requested viewmodel");
				return;
			}
			activity.Finish();
		}
	}

	/// <summary>
	/// Shows requests and hints through the presenter, on the main thread.
	/// </summary>
	public class MvxAndroidViewDispatcher : MvxAndroidMainThreadDispatcher, IMvxViewDispatcher
	{
		private readonly IMvxAndroidViewPresenter _presenter;

		public MvxAndroidViewDispatcher(IMvxAndroidViewPresenter presenter)
		{
			_presenter = presenter;
		}

		public bool ShowViewModel(MvxViewModelRequest request)
		{
			return RequestMainThreadAction(() => _presenter.Show(request));
		}

		public bool ChangePresentation(MvxPresentationHint hint)
		{
			return RequestMainThreadAction(() => _presenter.ChangePresentation(hint));
		}
	}
}
