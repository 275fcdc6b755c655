using Events.ViewModels;

namespace Events.Android.Views
{
	internal abstract class BaseFragmentView<TViewModel> : BaseFragmentView
		where TViewModel : BaseViewModel
	{
		protected BaseFragmentView() { }

		/// <summary>
		/// Hides the untyped ViewModel; the getter throws if the stored model is another type.
		/// </summary>
		public new virtual TViewModel ViewModel
		{
			get { return (TViewModel) base.ViewModel; }
			set { base.ViewModel = value; }
		}
	}
}
