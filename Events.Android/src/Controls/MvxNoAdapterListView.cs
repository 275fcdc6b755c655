/*
 * List view for inflation from layout XML under the registered Java name that starts without an
 * adapter.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
	[Register("events.android.controls.MvxNoAdapterListView")]
	internal sealed class MvxNoAdapterListView : MvxListView
	{
		/// <summary>
		/// The null passed to the base constructor is the adapter argument.
		/// </summary>
		public MvxNoAdapterListView(Context context, IAttributeSet attrs) : base(context, attrs, null)
		{
		}
	}
}
