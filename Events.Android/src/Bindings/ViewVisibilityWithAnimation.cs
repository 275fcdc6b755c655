/*
 * Makes a View's visibility bindable with an animated change. Each bound ViewStates value is
 * passed to the AnimateVisibility extension together with 100, and the result is awaited.
 */
using System;

using Android.Views;

using MvvmCross.Binding.Bindings.Target;

namespace Events.Android.Bindings
{
	internal sealed class ViewVisibilityWithAnimation : GenericViewBinding<ViewStates, View>
	{
		public ViewVisibilityWithAnimation (View target) : base (target) { }

		public override Type TargetType { get { return typeof (ViewStates); } }

		protected override async void Apply (View view, ViewStates value)
		{
			await view.AnimateVisibility (value, 100);
		}
	}
}
