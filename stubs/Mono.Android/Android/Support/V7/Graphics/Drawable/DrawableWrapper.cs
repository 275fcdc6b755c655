// Stand-in for the support library's Android.Support.V7.Graphics.Drawable.DrawableWrapper: a drawable that
// passes everything on to the one it wraps.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Support.V7.Graphics.Drawable
{
	[Register ("android/support/v7/graphics/drawable/DrawableWrapper", DoNotGenerateAcw = true)]
	public class DrawableWrapper : Android.Graphics.Drawables.Drawable
	{
		public DrawableWrapper (Android.Graphics.Drawables.Drawable drawable) { WrappedDrawable = drawable; }
		protected DrawableWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Android.Graphics.Drawables.Drawable WrappedDrawable { get; set; }
		public override int Opacity => WrappedDrawable?.Opacity ?? -2;
		/// <summary>
		/// Bounds are not passed on here. The support library's wrapper sets the wrapped drawable's
		/// bounds whenever its own bounds change.
		/// </summary>
		public override void Draw (Canvas canvas) => WrappedDrawable?.Draw (canvas);
		public override void SetAlpha (int alpha) => WrappedDrawable?.SetAlpha (alpha);
		public override void SetColorFilter (ColorFilter colorFilter) => WrappedDrawable?.SetColorFilter (colorFilter);
		public override int IntrinsicWidth => WrappedDrawable?.IntrinsicWidth ?? -1;
		public override int IntrinsicHeight => WrappedDrawable?.IntrinsicHeight ?? -1;
		public override bool IsStateful => WrappedDrawable?.IsStateful ?? false;
		public override bool SetState (int [] stateSet) => WrappedDrawable?.SetState (stateSet) ?? false;
		public override Android.Graphics.Drawables.Drawable Current => WrappedDrawable?.Current;
	}
}
