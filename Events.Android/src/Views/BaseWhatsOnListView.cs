/*
 * Shared fragment for what's-on lists: subclasses pass a layout resource, and the view inflates it
 * with bindings, attaches a WhatsOnListAdapter and tints the progress bar.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using Events.Android.Controls.Adapters;
using Events.ViewModels;

using MvvmCross.Binding.Droid.BindingContext;

using MvvmCross.Plugins.Color.Droid;

namespace Events.Android.Views
{
    internal abstract class BaseWhatsOnListView<TViewModel> : BaseFragmentView<TViewModel> where TViewModel : WhatsOnListViewModel
    {
        private readonly int _layoutResource;

        protected BaseWhatsOnListView(int layoutResource)
        {
            _layoutResource = layoutResource;
        }

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            // Inflated with a null parent, so the layout root's own layout parameters are not
            // applied.
            View view = bindingContext.BindingInflate(_layoutResource, null);

            view.FindViewById<MvvmCross.Binding.Droid.Views.MvxListView>(Resource.Id.fragment_whats_on_list_view_container_view)
                .Adapter = new WhatsOnListAdapter(view.Context, bindingContext, ViewModel);
            // SrcIn keeps the spinner's shape and paints it in the view model's PrimaryColor, so
            // ViewModel must be set before CreateView runs.
            view.FindViewById<ProgressBar>(Resource.Id.title_progress_bar)
                .IndeterminateDrawable.SetColorFilter(this.ViewModel.PrimaryColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);

            return view;
        }
    }
}
