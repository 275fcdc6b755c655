/*
 * MvvmCross target binding that takes a drawable resource name as a string and sets the matching
 * drawable as the view's background.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.Target;

namespace Events.Android.Bindings
{
    internal sealed class BackgroundNameBinding : MvxAndroidTargetBinding
    {
        public BackgroundNameBinding(View view) : base(view) { }

        public override Type TargetType
        {
            get
            {
                return typeof(string);
            }
        }

        protected override void SetValueImpl(object target, object value)
        {
            View view = (View)target;
            string resourceName = (string)value;

            // Looks up the name among the app package's drawables; an unknown name yields 0.
            int resourceId = view.Context.Resources.GetIdentifier(resourceName, "drawable", view.Context.PackageName);

            // A resource id of 0 clears the view's background instead of setting one.
            view.SetBackgroundResource(resourceId);
        }
    }
}
