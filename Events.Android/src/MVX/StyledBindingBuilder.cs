/*
 * Hooks MvxStyledViewFactory into MvvmCross binding setup by wrapping the default Android view
 * factory with a decorator that applies custom fonts.
 */
namespace Events.Android.MVX
{
    using Cirrious.MvvmCross.Binding.Droid;
    using Cirrious.MvvmCross.Binding.Droid.Binders;

    using Events.Android.Services;

    internal sealed class StyledBindingBuilder : MvxAndroidBindingBuilder
    {
        private readonly IAndroidTypefaceManager _typefacemanager;

        public StyledBindingBuilder(IAndroidTypefaceManager typefaceManager)
        {
            _typefacemanager = typefaceManager;
        }

        protected override IMvxAndroidViewFactory CreateAndroidViewFactory()
        {
            // The base factory is still created and does the inflating; the styled factory only
            // post-processes each view it returns.
            return new MvxStyledViewFactory(base.CreateAndroidViewFactory(), _typefacemanager);
        }
    }
}
