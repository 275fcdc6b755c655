/*
 * A fragment for DebugViewModel that inflates view_debug through the binding context with no
 * parent, so its bindings connect to the view model and the layout is left to the fragment host.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Events.Android.Views
{
    [global::Android.Runtime.Register("events.android.views.DebugView")]
    internal sealed class DebugView : BaseFragmentView<Events.ViewModels.DebugViewModel>
    {
        protected override View CreateView(MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.view_debug, null, false);

            return view;
        }
    }
}
