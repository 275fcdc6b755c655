/*
 * Extends FrameLayout so a child can copy the measured height or width of a sibling, named by id
 * through the layout_equalHeightTo and layout_equalWidthTo attributes. Children with an id are
 * indexed as they are added and removed. The exported generateLayoutParams overrides make the
 * framework create the custom LayoutParams that carry those ids. After the normal frame measure,
 * each visible child that refers to a sibling of positive size is measured again at that sibling's
 * exact size.
 */
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Java.Interop;

using Events.Android.Misc.Graphics;

namespace Events.Android.Controls
{
	[Register ("events.android.EqualSizeLayout")]
	public sealed class EqualSizeLayout : FrameLayout
	{
		/// <summary>
		/// Maps child id to child view so siblings can be looked up by id. Dictionary.Add throws if
		/// two children share an id.
		/// </summary>
		private readonly Dictionary<int, View> _childById = new Dictionary<int, View> ();

		public EqualSizeLayout (Context context) : base (context)
		{
		}

		public EqualSizeLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public EqualSizeLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
		}

		public EqualSizeLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
		}

		protected EqualSizeLayout (System.IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public override void OnViewAdded (View child)
		{
			base.OnViewAdded (child);
			// A child without an id cannot be referenced, so it is not indexed.
			if (child.Id != NoId) {
				_childById.Add (child.Id, child);
			}
		}

		public override void OnViewRemoved (View child)
		{
			base.OnViewRemoved (child);
			if (child.Id != NoId) {
				_childById.Remove (child.Id);
			}
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			// The base measure runs first so that every child, including referenced siblings, has
			// a measured size to copy.
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);

			var visibleChildren = this.Children ().Where (ch => ch.Visibility != ViewStates.Gone);
			foreach (var child in visibleChildren) {
				var childLayoutParams = (LayoutParams)child.LayoutParameters;
				// -1 means no reference. A referenced id that is not among the indexed children
				// leaves the value at -1, and the child keeps its size.
				var toHeight = -1;
				var toWidth = -1;

				if (_childById.ContainsKey (childLayoutParams.equalHeightTo)) {
					toHeight = _childById [childLayoutParams.equalHeightTo].MeasuredHeight;
				}

				if (_childById.ContainsKey (childLayoutParams.equalWidthTo)) {
					toWidth = _childById [childLayoutParams.equalWidthTo].MeasuredWidth;
				}

				var remeasure = false;
				int measuredHeightSpec;
				// Remeasuring happens only when the sibling has a positive size that differs from
				// the child's declared layout height. For example, a sibling measured at 120 and a
				// child declared wrap_content give an exact 120 spec. The other axis is pinned to
				// the child's current measured size, so only the referenced dimension changes.
				if (toHeight > 0 && childLayoutParams.Height != toHeight) {
					measuredHeightSpec = (int)MeasureSpecStruct.Exactly(toHeight);
					remeasure = true;
				} else {
					measuredHeightSpec = (int)MeasureSpecStruct.Exactly(child.MeasuredHeight);
				}

				int measuredWidthSpec;
				if (toWidth > 0 && childLayoutParams.Width != toWidth) {
					measuredWidthSpec = (int)MeasureSpecStruct.Exactly(toWidth);
					remeasure = true;
				} else {
					measuredWidthSpec = (int)MeasureSpecStruct.Exactly(child.MeasuredWidth);
				}

				// Only the child is remeasured; the layout's own measured size from base.OnMeasure
				// is left unchanged.
				if (remeasure) {
					child.Measure (measuredWidthSpec, measuredHeightSpec);
				}
			}
		}

		/// <summary>
		/// These methods are exported under the Java method names so the framework calls them.
		/// Children inflated or added without fitting params then get EqualSizeLayout.LayoutParams,
		/// which OnMeasure casts to.
		/// </summary>
		[Export ("generateDefaultLayoutParams")]
		protected new FrameLayout.LayoutParams GenerateDefaultLayoutParams ()
		{
			return new LayoutParams (base.GenerateDefaultLayoutParams ());
		}

		[Export ("generateLayoutParams")]
		protected new ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams lp)
		{
			return new LayoutParams (lp);
		}

		[Export ("generateLayoutParams")]
		public new FrameLayout.LayoutParams GenerateLayoutParams (IAttributeSet attrs)
		{
			return new LayoutParams (Context, attrs);
		}

		public class LayoutParams : FrameLayout.LayoutParams
		{
			private int _equalHeightTo;
			private int _equalWidthTo;

			/// <summary>
			/// XML references resolve to resource ids and default to 0 when absent. Params built in
			/// code start with NoId instead. Either value finds no sibling unless a child actually
			/// has that id.
			/// </summary>
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				using (TypedArray a = c.ObtainStyledAttributes (attrs, Resource.Styleable.EqualSizeLayout_Layout)) {
					_equalHeightTo = a.GetResourceId (Resource.Styleable.EqualSizeLayout_Layout_layout_equalHeightTo, 0);
					_equalWidthTo = a.GetResourceId (Resource.Styleable.EqualSizeLayout_Layout_layout_equalWidthTo, 0);
					a.Recycle ();
				}
			}

			public LayoutParams (int width, int height) : base (width, height)
			{
				_equalHeightTo = NoId;
				_equalWidthTo = NoId;
			}

			public LayoutParams (int width, int height, GravityFlags gravity) : base (width, height, gravity)
			{
				_equalHeightTo = NoId;
				_equalWidthTo = NoId;
			}

			public LayoutParams (ViewGroup.LayoutParams source) : base (source)
			{
				_equalHeightTo = NoId;
				_equalWidthTo = NoId;
			}

			public LayoutParams (ViewGroup.MarginLayoutParams source) : base (source)
			{
				_equalHeightTo = NoId;
				_equalWidthTo = NoId;
			}

			public LayoutParams (FrameLayout.LayoutParams source) : base (source)
			{
				_equalHeightTo = NoId;
				_equalWidthTo = NoId;
			}

			public int equalHeightTo { get { return _equalHeightTo; } }

			public int equalWidthTo { get { return _equalWidthTo; } }
		}
	}
}
