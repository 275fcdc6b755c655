/*
 * Sets a View's background from a bound Drawable. Any value that is not a Drawable becomes null,
 * which removes the current background. TargetType reports Drawable to the binding layer.
 */
using System;

using Android.Graphics.Drawables;
using Android.Views;

using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Droid.Target;

namespace Events.Android.Bindings
{
	internal sealed class ViewBackgroundBinding : MvxAndroidTargetBinding
	{
		public ViewBackgroundBinding(object target) : base(target) {}
		
		protected override void SetValueImpl(object target, object value)
		{
			var view = (View)Target;
			view.SetBackground (value as Drawable);
		}

		public override Type TargetType
		{
			get { return typeof(Drawable); }
		}        
	}
}
