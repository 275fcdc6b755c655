// Stand-in for Mono.Android's Android.Graphics.Drawables.Drawable: a blank placeholder.
using System;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract class Drawable : Java.Lang.Object
	{
		protected Drawable () { }
		protected Drawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract int Opacity { get; }
		public abstract void Draw (Canvas canvas);
		public abstract void SetAlpha (int alpha);
		public abstract void SetColorFilter (ColorFilter colorFilter);
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
	}
}
