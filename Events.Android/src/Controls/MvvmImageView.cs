using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// An image view shown by URL, with a default image while it loads; used in timetable cells.
	/// </summary>
	[Register("events.android.controls.MvvmImageView")]
	internal class MvvmImageView : MvxImageView
	{
		public MvvmImageView(Context context)
			: base(context)
		{
		}

		public MvvmImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}
	}
}
