/*
 * Stacks two required children vertically with a configurable gap: an image with id logo on top at
 * the left padding, and a text with id text below it. The children are looked up once after
 * inflation, and the gap is read from styled attributes at construction, so both exist before the
 * first measure. When both children are visible, measuring splits the available height between
 * them and tries to give the image no more than a quarter when space is short. The layout pass
 * places each child at its measured size. Gone children get no space and no gap.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Events.Android.Misc.Graphics;

namespace Events.Android.Controls
{
	[Register ("controls.AdvertisementLayout")]
	internal sealed class AdvertisementLayout : ViewGroup
	{
		private readonly int _elementsSpacing;

		private ImageView _imageView;
		private TextView _textView;

		public AdvertisementLayout (Context context) : this (context, null) {}

		/// <summary>
		/// elementsSpacing is read in pixels and defaults to 0 when unset. Recycle runs in finally,
		/// so the TypedArray is returned even if the read throws.
		/// </summary>
		public AdvertisementLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			using (var a = context.ObtainStyledAttributes (attrs, Resource.Styleable.AdvertisementLayout)) {
				try {
					_elementsSpacing = a.GetDimensionPixelSize (Resource.Styleable.AdvertisementLayout_elementsSpacing, 0);
				} finally {
					a.Recycle ();
				}
			}
		}

		protected override void OnFinishInflate ()
		{
			base.OnFinishInflate ();

			// Both lookups throw when the child is missing, so OnMeasure and OnLayout dereference
			// _imageView and _textView without null checks.
			_imageView = this.FindOrThrow<ImageView> (Resource.Id.logo, string.Format ("ImageView with id='{0}' required by {1}", "logo", typeof (AdvertisementLayout).Name));
			_textView = this.FindOrThrow<TextView> (Resource.Id.text, string.Format ("TextView with id='{0}' required by {1}", "text", typeof (AdvertisementLayout).Name));
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{			
			// Wraps the raw int specs in MeasureSpecStruct and hands them to the private overload.
			this.OnMeasure (new MeasureSpecStruct (widthMeasureSpec), new MeasureSpecStruct (heightMeasureSpec));
		}

		private void OnMeasure (MeasureSpecStruct wSpec, MeasureSpecStruct hSpec)
		{
			// An unspecified height gives no size to divide. All children are measured freely, and
			// the layout takes their summed height plus gap and paddings.
			if (hSpec.Mode == MeasureSpecMode.Unspecified) {
				this.MeasureChildren (wSpec, hSpec);
				this.SetMeasuredDimension (wSpec, MeasureSpecStruct.Exactly(this.GetChildrenHeightWithPaddings()));
				return;
			}

			// When exactly one child is visible, that child is measured against the full spec and
			// nothing is redistributed.
			if (_textView.Visibility == ViewStates.Gone && _imageView.Visibility != ViewStates.Gone) {
				// оставшаяся высота не используется
				this.MeasureChild (_imageView, wSpec, hSpec);
			} else if (_textView.Visibility != ViewStates.Gone && _imageView.Visibility == ViewStates.Gone) {
				// оставшаяся высота не используется
				this.MeasureChild (_textView, wSpec, hSpec);
			} else if (_textView.Visibility != ViewStates.Gone && _imageView.Visibility != ViewStates.Gone) {
				// This is the content height left for both children after paddings and the gap.
				// For example, a spec of 400, paddings of 10 and 10 and a gap of 20 give 360.
				var remainingHeight = hSpec.Size - PaddingTop - PaddingBottom - _elementsSpacing;

				this.MeasureChild (_textView, wSpec, hSpec); // сначала измерим TextView
				this.MeasureChild (_imageView, wSpec, hSpec); // теперь ImageView

				var textAvailableHeight = remainingHeight - _textView.MeasuredHeight;
				// The image's share is the smaller of a quarter of the content height and its
				// natural height. Trace: text measures 100 and image 200, so text available is 260
				// and image available is min(90, 200) = 90. Since 260 > 90, the image is
				// remeasured with at most 260. If the text had measured 300, text available would
				// be 60, which is below 90, so the text is forced to exactly 270 and the image to
				// exactly 90.
				var imageAvailableHeight = Math.Min(remainingHeight / 4, _imageView.MeasuredHeight);
				if (textAvailableHeight > imageAvailableHeight) { // если у нас осталась лишняя высота
					// просто перемеряем первоначально measured ImageView с учетом этой высоты
					var heightImageMeasureSpec = ViewGroup.GetChildMeasureSpec (wSpec, PaddingLeft + PaddingRight, _imageView.LayoutParameters.Width);
					_imageView.Measure (heightImageMeasureSpec, MeasureSpecStruct.AtMost(textAvailableHeight));
				} else {
					// как только выяснилось, что не можем использовать уже измеренные view, то перемеряем каждый "ровно"и "точно"
					var widthTextMeasureSpec = ViewGroup.GetChildMeasureSpec (wSpec, PaddingLeft + PaddingRight, _textView.LayoutParameters.Width);
					var widthImageMeasureSpec = ViewGroup.GetChildMeasureSpec (wSpec, PaddingLeft + PaddingRight, _imageView.LayoutParameters.Width);
					_textView.Measure (widthTextMeasureSpec, MeasureSpecStruct.Exactly(remainingHeight - imageAvailableHeight));
					_imageView.Measure (widthImageMeasureSpec, MeasureSpecStruct.Exactly(imageAvailableHeight));
				}
			}

			// Width always takes the spec size, whatever the mode. Height takes the spec size when
			// exact, and otherwise the children's height plus gap and paddings, capped by the spec
			// size. With both children gone, that is just the paddings.
			var width = wSpec.Size;
			var height = hSpec.Mode == MeasureSpecMode.Exactly ? hSpec.Size : Math.Min(this.GetChildrenHeightWithPaddings (), hSpec.Size);
			this.SetMeasuredDimension (width, height);
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			// Each branch places visible children from the top-left padding corner at their
			// measured sizes; the l, t, r and b arguments are not used. In the single-child
			// branches, the variable named height holds the left offset and width holds the top
			// offset.
			if (_textView.Visibility == ViewStates.Gone && _imageView.Visibility != ViewStates.Gone) {
				// считаем с учетом паддингов
				var height = PaddingLeft;
				var width = PaddingTop;
				var widthAddImage = height + _imageView.MeasuredWidth;
				var heightAddImage = width + _imageView.MeasuredHeight;
				_imageView.Layout (height, width, widthAddImage, heightAddImage);
			} else if (_textView.Visibility != ViewStates.Gone && _imageView.Visibility == ViewStates.Gone) {
				// занимаем все место не занятое паддингами
				var height = PaddingLeft;
				var width = PaddingTop;
				var widthAddImnage = height + _textView.MeasuredWidth;
				var heightAddImage = width + _textView.MeasuredHeight;
				_textView.Layout (height, width, widthAddImnage, heightAddImage);	
			} else if (_textView.Visibility != ViewStates.Gone && _imageView.Visibility != ViewStates.Gone) {
				var contentLeft = PaddingLeft;
				var contentTop = PaddingTop;
				var contentRight = contentLeft + _imageView.MeasuredWidth;
				var contentBottom = contentTop + _imageView.MeasuredHeight;
				_imageView.Layout (contentLeft, contentTop, contentRight, contentBottom);

				contentLeft = PaddingLeft;
				// The text starts at the image's bottom edge plus the gap, which matches the total
				// that GetChildrenHeightWithPaddings adds up.
				contentTop = contentBottom + _elementsSpacing;
				contentRight = contentLeft + _textView.MeasuredWidth;
				contentBottom = contentTop + _textView.MeasuredHeight;
				_textView.Layout (contentLeft, contentTop, contentRight, contentBottom);
			}
		}

		private TView FindOrThrow<TView> (int id, string msg) where TView : View
		{
			var ret = FindViewById<TView> (id);
			if (ret == null) {
				throw new Exception (msg);
			}
			return ret;
		}			

		/// <summary>
		/// Adds up the measured heights of the children that are not gone, adds the gap only when
		/// both are visible, then adds the top and bottom paddings. For example, text 100, image
		/// 90, gap 20 and paddings of 10 and 10 give 230.
		/// </summary>
		private int GetChildrenHeightWithPaddings ()
		{
			var height = 0;
			if (_textView.Visibility != ViewStates.Gone) {
				height += _textView.MeasuredHeight;
			}

			if (_imageView.Visibility != ViewStates.Gone) {
				height += _imageView.MeasuredHeight;
			}

			if (_textView.Visibility != ViewStates.Gone && _imageView.Visibility != ViewStates.Gone) {
				height += _elementsSpacing;
			}

			return height + PaddingTop + PaddingBottom;
		}
	}
}
