/*
 * An image view that sizes itself to its drawable's aspect ratio when the parent fixes exactly one
 * dimension. The free dimension is derived from the fixed one, capped at the drawable's intrinsic
 * size, padded, and fitted to its spec with ResolveSize; every other case uses the base
 * measurement.
 */
#region

using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Events.Android.Misc;
using Math = System.Math;

#endregion

namespace Events.Android.Controls
{
	[global::Android.Runtime.Register("controls.AdjustedMvxImageView")]
	internal sealed class AdjustedMvxImageView : ObservableMvxImageView
	{
		#region Constructors

		public AdjustedMvxImageView(Context context)
			: this(context, null)
		{
		}

		public AdjustedMvxImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		#endregion

		#region Event handlers

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var parentWidth = new Misc.Graphics.MeasureSpecStruct(widthMeasureSpec);
			var parentHeight = new Misc.Graphics.MeasureSpecStruct(heightMeasureSpec);
			Drawable drawable = Drawable;

			// Requiring positive intrinsic sizes keeps the ratio divisions below from dividing by
			// zero.
			if (drawable != null && drawable.IntrinsicHeight > 0 && Drawable.IntrinsicWidth > 0)
			{
				if ((int) parentWidth.Mode == (int) MeasureSpecMode.Exactly && (int) parentHeight.Mode != (int) MeasureSpecMode.Exactly)
				{
					// The 1f factor forces float division. For example, exact width 300 with a
					// 200x100 drawable gives round(300*100/200)=150, then capped to 100 before
					// padding is added.
					int measuredHeight = (int) Math.Round(1f*parentWidth.Size*drawable.IntrinsicHeight/drawable.IntrinsicWidth);
					SetMeasuredDimension(parentWidth.Size,
						ResolveSize(Math.Min(measuredHeight, drawable.IntrinsicHeight) + PaddingTop + PaddingBottom,
							heightMeasureSpec));
				}
				else if ((int) parentWidth.Mode != (int) MeasureSpecMode.Exactly &&
					(int) parentHeight.Mode == (int) MeasureSpecMode.Exactly)
				{
					// Mirror of the width case: the width comes from the exact height and the
					// drawable's aspect ratio.
					int measuredWidth = (int) Math.Round(1f*parentHeight.Size*drawable.IntrinsicWidth/drawable.IntrinsicHeight);
					SetMeasuredDimension(
						ResolveSize(Math.Min(measuredWidth, drawable.IntrinsicWidth) + PaddingLeft + PaddingRight, widthMeasureSpec),
						parentHeight.Size);
				}
				else
				{
					// When both or neither dimension is exact, there is no single fixed side to
					// derive from.
					base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
				}
			}
			else
			{
				base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			}
		}

		#endregion
	}
}
