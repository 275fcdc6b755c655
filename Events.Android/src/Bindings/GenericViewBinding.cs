/*
 * Base for MvvmCross view bindings with typed values. Subclasses implement only Apply, and this
 * class reports TValue as the target type and casts the untyped target and value before calling
 * it.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.Target;

namespace Events.Android.Bindings
{
    internal abstract class GenericViewBinding<TValue, TView> : MvxAndroidTargetBinding where TView : View
    {
        protected abstract void Apply(TView view, TValue value);

        protected GenericViewBinding(TView view) : base(view)
        {

        }

        public override Type TargetType
        {
            get
            {
                return typeof(TValue);
            }
        }

        protected sealed override void SetValueImpl(object target, object obj)
        {
            // A value of another type throws InvalidCastException. A null value throws when TValue
            // is a value type.
            Apply((TView)target, (TValue)obj);
        }
    }
}
