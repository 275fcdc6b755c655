/*
 * An MvvmCross inflatable view that adds nothing of its own; its constructor passes the context,
 * the inflater holder and the data context to the base.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
    [Register("events.android.controls.SimpleInflatableView")]
    sealed class SimpleInflatableView
        : MvxInflatableView<SimpleInflatableView>
    {
        public SimpleInflatableView(Context context, IMvxLayoutInflaterHolder layoutInflater, object dataContext)
            : base(context, layoutInflater, dataContext)
        {
        }
    }
}
