using System.Windows.Input;
using Android.Content;
using Android.Util;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// A bindable linear layout filled by a given adapter; a click on a row runs ItemClick with the
	/// row's data context.
	/// </summary>
	internal class MvxAdaptedLinearLayout : MvxLinearLayout
	{
		public MvxAdaptedLinearLayout(Context context, IAttributeSet attrs, LinearLayoutAdapterWithClickCommand adapter)
			: base(context, attrs, adapter)
		{
		}

		public ICommand ItemClick
		{
			get { return ((LinearLayoutAdapterWithClickCommand)Adapter).ItemClick; }
			set { ((LinearLayoutAdapterWithClickCommand)Adapter).ItemClick = value; }
		}
	}
}
