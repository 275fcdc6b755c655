/*
 * A fragment for ChooseLanguageViewModel that inflates view_chooselanguage through the binding
 * context, so the layout's bindings attach to the view model; it does not attach the view to root.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Caching;
using Events.ViewModels;
using MvvmCross.Platform;

namespace Events.Android.Views
{
    internal sealed class ChooseLanguageView : BaseFragmentView<ChooseLanguageViewModel>
    {
        protected override View CreateView(MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.view_chooselanguage, root, false);
            return view;
        }
    }
}
