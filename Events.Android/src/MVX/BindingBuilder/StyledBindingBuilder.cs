/*
 * Customizes the MvvmCross Android binding setup. View binders come from a factory that wraps the
 * default factory together with the typeface manager, and a ContactItemName value combiner is
 * added to the registry.
 */
namespace Events.Android.MVX.BindingBuilder
{
    using MvvmCross.Binding.Combiners;
    using MvvmCross.Binding.Droid;
    using MvvmCross.Binding.Droid.Binders;
    using Services;
    using ValuesConversion;

    internal sealed class StyledBindingBuilder : MvxAndroidBindingBuilder
    {
        private readonly IAndroidTypefaceManager _typefacemanager;

        public StyledBindingBuilder(IAndroidTypefaceManager typefaceManager)
        {
            this._typefacemanager = typefaceManager;
        }

        protected override IMvxAndroidViewBinderFactory CreateAndroidViewBinderFactory()
        {
            return new AndroidViewBinderFactory(base.CreateAndroidViewBinderFactory(), this._typefacemanager);
        }

        protected override void FillValueCombiners(IMvxValueCombinerRegistry registry)
        {
            base.FillValueCombiners(registry);
            // This runs after the base registrations, so it replaces any combiner already
            // registered under the same name.
            registry.AddOrOverwrite("ContactItemName", new ContactItemName());
        }
    }
}
