/*
 * Layout inflater whose resource-based Inflate calls go through an MvvmCross binding context, so
 * inflated layouts get their bindings against that context's data.
 */
using global::Android.Content;
using global::Android.Views;

using MvvmCross.Binding.Droid.BindingContext;

namespace Events.Android.Misc
{
    sealed class MvxLayoutInflaterWrap : LayoutInflater
    {
        private readonly IMvxAndroidBindingContext _bindingContext;

        public MvxLayoutInflaterWrap(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context)
        {
            _bindingContext = bindingContext;
        }

        public override LayoutInflater CloneInContext(Context newContext)
        {
            // Keeps the same inflater holder and DataContext, so clones made for a new context
            // bind to the same data.
            var bindingContext = new MvxAndroidBindingContext(newContext, _bindingContext.LayoutInflaterHolder, _bindingContext.DataContext);
            // The wrapper itself is built on newContext, as is the binding context.
            return new MvxLayoutInflaterWrap(newContext, bindingContext);
        }

        public override View Inflate(int resource, ViewGroup root)
        {
            // Delegates entirely; the base inflater's own logic is not used for these overloads.
            return _bindingContext.BindingInflate(resource, root);
        }

        public override View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return _bindingContext.BindingInflate(resource, root, attachToRoot);
        }
    }
}
