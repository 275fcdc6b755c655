using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// The row of room titles above the timetable grid: every title gets the width of one grid
	/// column, so the titles stay over their columns.
	/// </summary>
	[Register("events.android.controls.LocationsMvxLinearLayout")]
	internal class LocationsMvxLinearLayout : MvxLinearLayout
	{
		private float _locationWidthInDip;

		public LocationsMvxLinearLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public float LocationWidthInDip
		{
			get { return _locationWidthInDip; }
			set
			{
				_locationWidthInDip = value;
				ApplyLocationWidth();
			}
		}

		protected override void Refill()
		{
			base.Refill();
			ApplyLocationWidth();
		}

		private void ApplyLocationWidth()
		{
			if (_locationWidthInDip <= 0)
				return;

			var width = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, _locationWidthInDip, Resources.DisplayMetrics);
			for (var i = 0; i < ChildCount; i++)
			{
				GetChildAt(i).LayoutParameters = new LinearLayout.LayoutParams(width, ViewGroup.LayoutParams.MatchParent);
			}
		}
	}
}
