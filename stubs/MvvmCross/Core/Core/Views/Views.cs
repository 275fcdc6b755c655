// Stand-in for MvvmCross 4's MvvmCross.Core.Views: a view, and the platform's dispatcher that shows view models.
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.Views
{
	public interface IMvxView : IMvxDataConsumer
	{
		IMvxViewModel ViewModel { get; set; }
	}

	/// <summary>
	/// Registered by the platform; it shows requests and applies presentation hints on the main thread.
	/// </summary>
	public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
	{
		bool ShowViewModel(MvxViewModelRequest request);
		bool ChangePresentation(MvxPresentationHint hint);
	}
}
