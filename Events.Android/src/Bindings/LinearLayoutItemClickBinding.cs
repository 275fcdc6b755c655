/*
 * Binds an ICommand value from the view model onto the ItemClick property of an
 * MvxAdaptedLinearLayout.
 */
using System.Windows.Input;

using Events.Android.Controls;

using MvvmCross.Binding.Bindings.Target;

namespace Events.Android.Bindings
{
	internal sealed class LinearLayoutItemClickBinding : GenericViewBinding<ICommand, MvxAdaptedLinearLayout>
	{
		public LinearLayoutItemClickBinding (MvxAdaptedLinearLayout view) : base (view) {}

		/// <summary>
		/// Each value the binding delivers overwrites the command held by the view.
		/// </summary>
		protected override void Apply (MvxAdaptedLinearLayout view, ICommand value)
		{
			view.ItemClick = value;
		}
	}
}
