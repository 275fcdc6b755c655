using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// An image view bound by URL that tells when a loaded image has been put on screen.
	/// </summary>
	[Register("events.android.controls.ObservableMvxImageView")]
	internal class ObservableMvxImageView : MvxImageView
	{
		public ObservableMvxImageView(Context context)
			: base(context)
		{
		}

		public ObservableMvxImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public event EventHandler ImageLoaded;

		public override void SetImageBitmap(Bitmap bm)
		{
			base.SetImageBitmap(bm);
			if (bm != null)
			{
				ImageLoaded?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
