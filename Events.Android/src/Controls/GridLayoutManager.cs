/*
 * Lays out RecyclerView items on a two-way scrolling grid, where each column has a fixed pixel
 * width and vertical extent is measured in rows converted to pixels by a ratio. ColumnLayout and
 * its matrix tell which item occupies a given column and row, and how many columns and rows an
 * item spans. Scroll offsets live in _scrollX and _scrollY and are clamped to the content size.
 * Each scroll step shifts existing children, then Fill recycles off-screen views and walks the
 * visible columns top to bottom to add or reposition items. Layout and a nonzero column width must
 * be set before the first layout pass, since Fill divides by the width and reads the matrix.
 * Scroll offsets can also be stored per day through IPreferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Events.Android.Utils;
using Events.Models.Schedule;
using Events.PlatformBridge;
using Java.Interop;
using Math = System.Math;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;

namespace Events.Android.Controls
{
	class GridLayoutManager : RecyclerView.LayoutManager
	{
		int _columnWidth;
		int _columnHeaderHeight;
		int _scrollY;
		int _scrollX;
		ColumnLayout _columnLayout;
		ColumnLayoutMatrix _columnLayoutMatrix;
		/// <summary>
		/// Pixels per row unit; stays 1 until SetRowToDipRatio is called.
		/// </summary>
		float _rowToPixelRatio = 1.0f;

		public GridLayoutManager()
		{

		}

		public override RecyclerView.LayoutParams GenerateDefaultLayoutParams()
		{
			// If the width is defined and not 0, we define it.
			int width = _columnWidth == 0 ? ViewGroup.LayoutParams.WrapContent : _columnWidth;
			var lp = new RecyclerView.LayoutParams(width, ViewGroup.LayoutParams.WrapContent);
			return lp;
		}

		public override void OnAdapterChanged(RecyclerView.Adapter oldAdapter, RecyclerView.Adapter newAdapter)
		{
			base.OnAdapterChanged(oldAdapter, newAdapter);
			RequestLayout();
		}

		/// <summary>
		/// Scroll offsets are clamped against the current content size before rebuilding. For
		/// example, with content 300 px wide and a 400 px view, Min gives -100, and Max then brings
		/// _scrollX back to 0.
		/// </summary>
		public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
		{
			if (state.IsPreLayout)
				return;

			// Ensure we are not going beyond the size of the matrix when it has changed.
			_scrollX = Math.Max(0, Math.Min(_scrollX, GetMaxOffsetX() - Width));
			_scrollY = Math.Max(0, Math.Min(_scrollY, GetMaxOffsetY() - Height));

			// All children are scrapped so that Fill rebuilds the visible set from the clamped
			// offsets.
			DetachAndScrapAttachedViews(recycler);

			Fill(recycler, state);
		}

		/// <summary>
		/// Returns the distance actually consumed, which RecyclerView uses to stop at the edges.
		/// Example: Height 500, content 1200, _scrollY 650, dy 100. The distance to the end is 550,
		/// which is more than 500, and 550 minus 100 is 450, so only 50 is consumed and the bottom
		/// edge lands exactly at 1200.
		/// </summary>
		public override int ScrollVerticallyBy(int dy, RecyclerView.Recycler recycler, RecyclerView.State state)
		{
			const int minOffsetY = 0;
			var maxOffsetY = GetMaxOffsetY();

			// If the the full height is less than the visible height, don't scroll
			if (maxOffsetY < Height)
				return 0;

			int finalDy = 0;

			if (dy < 0)
			{
				// Example: _scrollY 30 and dy -50 give deltaToStart -30, and -30 minus -50 is 20,
				// which is at least 0, so the scroll stops at 0 by consuming only -30.
				var deltaToStart = minOffsetY - _scrollY;
				if (deltaToStart == 0)
				{
					// At the beginning, can't scroll further
					finalDy = 0;
				}
				else if (deltaToStart < 0 && deltaToStart - dy >= 0)
				{
					// If we are actually scrolling to the beginning
					finalDy = deltaToStart;
				}
				else
				{
					finalDy = dy;
				}
			}
			else
			{
				var offsetYToEnd = (maxOffsetY - _scrollY);
				if (offsetYToEnd == Height)
				{
					// At the end, can't scroll
					finalDy = 0;
				}
				else if (offsetYToEnd > Height && offsetYToEnd - dy <= Height)
				{
					// If we're actually scrolling to the end
					finalDy = offsetYToEnd - Height;
				}
				else
				{
					finalDy = dy;
				}
			}

			// Children move opposite to the scroll direction before Fill adds newly exposed items.
			OffsetChildrenVertical(-finalDy);
			_scrollY += finalDy;

			Fill(recycler, state);

			return finalDy;
		}

		/// <summary>
		/// Mirrors ScrollVerticallyBy on the horizontal axis, using Width and GetMaxOffsetX.
		/// </summary>
		public override int ScrollHorizontallyBy(int dx, RecyclerView.Recycler recycler, RecyclerView.State state)
		{
			var finalDx = dx;
			const int minOffsetX = 0;
			var maxOffsetX = GetMaxOffsetX();

			// If the view width is less than the visible width, don't scroll
			if (maxOffsetX < Width)
				return 0;

			if (dx < 0)
			{
				var deltaToStart = minOffsetX - _scrollX;
				if (deltaToStart == 0)
				{
					// At the beginning
					finalDx = 0;
				}
				else if (deltaToStart < 0 && deltaToStart - dx >= 0)
				{
					// We're scrolling to the beginning
					finalDx = deltaToStart;
				}
				else
				{
					finalDx = dx;
				}
			}
			else
			{
				var offsetXToEnd = (maxOffsetX - _scrollX);
				if (offsetXToEnd == Width)
				{
					// At the end
					finalDx = 0;
				}
				else if (offsetXToEnd > Width && offsetXToEnd - dx <= Width)
				{
					// We're scrolling to the end
					finalDx = offsetXToEnd - Width;
				}
				else
				{
					finalDx = dx;
				}
			}

			OffsetChildrenHorizontal(-finalDx);
			_scrollX += finalDx;

			Fill(recycler, state);

			return finalDx;
		}

		public override bool CanScrollVertically()
		{
			return true;
		}

		public override bool CanScrollHorizontally()
		{
			return true;
		}

		public int ScrollX
		{
			get { return _scrollX; }
		}

		public int ScrollY
		{
			get { return _scrollY; }
		}

		public int ColumnWidth
		{
			get { return _columnWidth; }
		}

		public int ColumnHeaderHeight
		{
			get { return _columnHeaderHeight; }
		}

		public ColumnLayout Layout
		{
			get { return _columnLayout; }
			// The matrix is cached here; Fill and the offset helpers read it without null checks.
			set
			{
				_columnLayout = value;
				_columnLayoutMatrix = _columnLayout.LayoutMatrix;
			}
		}

		public bool CanScrollToBottom
		{
			get
			{
				return _scrollY + Height < GetMaxOffsetY();
			}
		}

		public bool CanScrollToLeft
		{
			get
			{
				return _scrollX > 0;
			}
		}

		public bool CanScrollToRight
		{
			get
			{
				return _columnLayoutMatrix.ColumnsNumber > 0 && _scrollX + Width < GetMaxOffsetX();
			}
		}

		public GridLayoutManager SetColumnWidthInDip(float dip)
		{
			Resources resources = Application.Context.Resources;

			// The dip value is converted to pixels for the current display density and truncated
			// to whole pixels. The builder returns the instance so setters can be chained.
			_columnWidth = (int)TypedValue.ApplyDimension(
				ComplexUnitType.Dip, dip, resources.DisplayMetrics);
			return this;
		}

		public GridLayoutManager SetColumnHeaderHeightInDip(float dip)
		{
			Resources resources = Application.Context.Resources;

			_columnHeaderHeight = (int)TypedValue.ApplyDimension(
				ComplexUnitType.Dip, dip, resources.DisplayMetrics);
			return this;
		}

		public GridLayoutManager SetRowToDipRatio(float dipRatio)
		{
			Resources resources = Application.Context.Resources;

			// Defines the pixel height of one row unit. Example: 2 dip at density 1.5 gives 3 px
			// per row.
			var pixelRatio = TypedValue.ApplyDimension(
				ComplexUnitType.Dip, dipRatio, resources.DisplayMetrics);
			_rowToPixelRatio = pixelRatio;

			return this;
		}

		/// <summary>
		/// Full content width: every column plus horizontal padding.
		/// </summary>
		int GetMaxOffsetX()
		{
			return _columnLayoutMatrix.ColumnsNumber * _columnWidth + PaddingLeft + PaddingRight;
		}

		/// <summary>
		/// Full content height: the row span of the matrix, plus the column header and vertical
		/// padding.
		/// </summary>
		int GetMaxOffsetY()
		{
			return RowToPx(_columnLayoutMatrix.MaxRowNumber) + PaddingTop + PaddingBottom + _columnHeaderHeight;
		}

		/// <summary>
		/// Both conversions round to the nearest value. With 3 px per row, 10 px becomes row 3 and
		/// row 4 becomes 12 px.
		/// </summary>
		int PxToRow(int px)
		{
			return (int)Math.Round(px / _rowToPixelRatio);
		}

		int RowToPx(int row)
		{
			return (int)Math.Round(row * _rowToPixelRatio);
		}

		void Fill(RecyclerView.Recycler recycler, RecyclerView.State state)
		{
			int childCount = ChildCount;
			// The visible viewport in content coordinates.
			var rect = new Rect(_scrollX, _scrollY, _scrollX + Width, _scrollY + Height);
			var pViewPositions = new Dictionary<int, View>(childCount);

			if (childCount != 0)
			{
				for (int i = 0; i < childCount; ++i)
				{
					View child = GetChildAt(i);
					int position = GetPosition(child);
					pViewPositions[position] = child;
				}

				// Removals are collected first because the dictionary cannot change while it is
				// being enumerated.
				var viewPositionsToRemove = new List<int>(pViewPositions.Count);

				// Remove the off-screen views and recycle it.
				foreach (var entry in pViewPositions)
				{
					var pView = entry.Value;
					// Children are positioned in view coordinates, so being off screen means lying
					// outside 0..Width or 0..Height.
					if (pView.Right < 0 || pView.Left > Width || pView.Bottom < 0 || pView.Top > Height)
					{
						RemoveAndRecycleView(pView, recycler);
						viewPositionsToRemove.Add(entry.Key);
					}
				}

				foreach (var index in viewPositionsToRemove)
				{
					pViewPositions.Remove(index);
				}
			}

			// Integer division picks the columns touched by the viewport. Example: _scrollX 250,
			// Width 400 and column width 200 give columns 1 through 3, clamped to the last
			// existing column.
			var firstColumn = rect.Left / _columnWidth;
			var lastColumn = rect.Right / _columnWidth;

			if (lastColumn > _columnLayout.ColumnsCount - 1)
				lastColumn = _columnLayout.ColumnsCount - 1;

			// Items can span several rows or columns, so this marks each position placed during
			// this pass and prevents laying it out twice.
			var rowsSeen = new bool[_columnLayout.RowsCount];

			for (var curColumn = firstColumn; curColumn <= lastColumn; curColumn++)
			{
				var finishedColumn = false;
				var offsetY = 0;

				while (!finishedColumn)
				{
					// offsetY starts at 0, so the first probe is at the viewport top, minus the
					// header and floored at 0. Later probes give _scrollY + offsetY - header,
					// which equals the previous item's end in pixels plus one row, just below that
					// item.
					var pxY = Math.Max(rect.Top + offsetY - _columnHeaderHeight, 0);
					var position = _columnLayoutMatrix.GetPositionForColumnByRow(curColumn, PxToRow(pxY));
					// A result of -1 means no item exists at this column and row, which ends the
					// column.
					if (position == -1 || state.ItemCount < position)
						break;

					ColumnLayout.Row currentRow = null;
					if (position < _columnLayout.RowsCount)
					{
						currentRow = _columnLayout.RowAtPosition(position);
					}
					else
					{
						break;
					}

					if (rowsSeen[position])
					{
						// An item already placed from another column is skipped by jumping the
						// probe past its end.
						offsetY = RowToPx(currentRow.EndPosition) - _scrollY +
							_columnHeaderHeight + RowToPx(1);
						continue;
					}

					// The column ends once an item's top falls at or below the bottom of the view;
					// such an item is not added.
					finishedColumn = RowToPx(currentRow.StartPosition) - _scrollY + _columnHeaderHeight >= Height;
					offsetY = RowToPx(currentRow.EndPosition) - _scrollY + _columnHeaderHeight + RowToPx(1);
					rowsSeen[position] = true;

					View view = pViewPositions.ContainsKey(position) ? pViewPositions[position] : null;

					if (view == null && !finishedColumn)
					{
						// New views are sized to their span, measured, and placed at their frame
						// in view coordinates.
						View next = recycler.GetViewForPosition(position);
						AddView(next);
						next.LayoutParameters = PrepareLayoutParams(currentRow, next.LayoutParameters);
						MeasureChildWithMargins(next, 0, 0);
						Rect frame = PrepareFrameForView(next, currentRow);
						LayoutDecorated(next, frame.Left, frame.Top, frame.Right, frame.Bottom);
					}
					else if (view != null && view.Tag is GridAdapter.DayItemHolder)
					{
						Rect frame = PrepareFrameForView(view, currentRow);
						LayoutDecorated(view, frame.Left, frame.Top, frame.Right, frame.Bottom);
					}
				}
			}
		}

		Rect PrepareFrameForView(View view, ColumnLayout.Row currentRow)
		{
			// On phones, day views slide horizontally from 0 to twice offsetX_ as the grid
			// scrolls. offsetX_ is half the space left beside one column.
			if (view.Tag is GridAdapter.DayItemHolder)
			{
				DisplayMetrics metrics = view.Context.Resources.DisplayMetrics;
				var scrollBounds = metrics.WidthPixels;
				int offsetX;

				if (!view.Context.Resources.GetBoolean(Resource.Boolean.tablet))
				{
					// calculate amount of boarder shadows we should be left of track 1.
					// -> horizontal scroll amount / (amount of pixels we can scroll in total / amount of tracks)
					// -> amount of pixels we can scroll in total / amount of tracks = width of a track
					// amount of pixels we can scroll in total = (width of a track * amount of total tracks) - (2 * offsetX)
					double offsetX_ = (Width - _columnWidth) / 2;
					double amountPixelsScrollable = (_columnWidth * (_columnLayout.ColumnsCount - 1)) - (2 * offsetX_);

					// need to decide the front, middle and end positions for this
					// x :    front of the list               = (0,0)
					//        scroll position of visible track 1     -- if we reach this, then y should be 0.
					// y :    front of the list               = 0
					//        middle of the list              = offsetX = (Width - _columnWidth) / 2
					double columnWidth_ = _columnWidth - offsetX_;
					// Scroll ramps offsetX from 0 to offsetX_ over the first columnWidth_ pixels,
					// holds it centered in the middle, and ramps it to twice offsetX_ past
					// maxScroll_. Example: Width 1000, column 600 and 5 columns give offsetX_ 200,
					// 2000 px scrollable, columnWidth_ 400 and maxScroll_ 1600. A scroll of 200
					// then gives 100, and a scroll of 1800 gives 300.
					double maxScroll_ = amountPixelsScrollable - (_columnWidth - offsetX_);

					double _offsetX;

					if (columnWidth_ < maxScroll_)
					{
						if (_scrollX < columnWidth_)
							_offsetX = (_scrollX / columnWidth_) * offsetX_;
						else if (_scrollX > maxScroll_)
							_offsetX = offsetX_ + (_scrollX - maxScroll_) / (amountPixelsScrollable - maxScroll_) * offsetX_;
						else
							_offsetX = offsetX_;
					}
					else
					{
						// When there is no middle stretch, the shift is spread linearly over the
						// whole scroll range.
						_offsetX = amountPixelsScrollable > 0 ? (2 * offsetX_) * (_scrollX / amountPixelsScrollable) : 0;
					}

					offsetX = (int)Math.Round(_offsetX);
				}
				else
				{
					// Tablets keep day views pinned at the left edge.
					offsetX = 0;
				}

				// calculate the vertical position of the column
				int top = RowToPx(currentRow.StartPosition) - _scrollY + _columnHeaderHeight;

				// the div is as wide as the column
				int right = offsetX + _columnWidth;

				// calculate the bottom of the div
				int bottom = RowToPx(currentRow.EndPosition) - _scrollY + _columnHeaderHeight;

				return new Rect(offsetX, top, right, bottom);
			}
			else
			{
				var scrollX = _scrollX;
				// Other items start at their first spanned column, shifted by the horizontal
				// scroll, and keep their measured width.
				int left = currentRow.Columns.First() * _columnWidth - scrollX;
				int top = RowToPx(currentRow.StartPosition) - _scrollY + _columnHeaderHeight;
				int right = currentRow.Columns.First() * _columnWidth + GetDecoratedMeasuredWidth(view) - scrollX;
				int bottom = RowToPx(currentRow.EndPosition) - _scrollY + _columnHeaderHeight;

				return new Rect(left, top, right, bottom);
			}
		}

		ViewGroup.LayoutParams PrepareLayoutParams(ColumnLayout.Row row, ViewGroup.LayoutParams lp)
		{
			// Width covers every spanned column, with at least one column. Height is the
			// difference of the rounded pixel edges, so adjacent items meet without gaps.
			lp.Width = Math.Max(row.Columns.Count, 1) * _columnWidth;
			lp.Height = RowToPx(row.EndPosition) - RowToPx(row.StartPosition);

			return lp;
		}

		internal enum ViewKind
		{
			ContentView,
			HeaderView,
			ColumnStickyView
		}

		/// <summary>
		/// The parcel constructor must read the two scroll values in the same order WriteToParcel
		/// writes them, after the base state.
		/// </summary>
		private sealed class SavedState : View.BaseSavedState
		{
			private readonly int _scrollX;
			private readonly int _scrollY;

			public SavedState(IParcelable superState, int scrollX, int scrollY)
				: base(superState)
			{
				_scrollX = scrollX;
				_scrollY = scrollY;
			}

			public SavedState(Parcel parcel)
				: base(parcel)
			{
				_scrollX = parcel.ReadInt();
				_scrollY = parcel.ReadInt();
			}


			public int ScrollX
			{
				get { return _scrollX; }
			}

			public int ScrollY
			{
				get { return _scrollY; }
			}

			public override void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
			{
				base.WriteToParcel(dest, flags);
				dest.WriteInt(_scrollX);
				dest.WriteInt(_scrollY);
			}

			/// <summary>
			/// Android looks up the static CREATOR field to rebuild this state from a parcel.
			/// </summary>
			[ExportField("CREATOR")]
			public static GenericParcelableCreator<SavedState> GetCreator()
			{
				return _creator;
			}

			static readonly GenericParcelableCreator<SavedState> _creator
				= new GenericParcelableCreator<SavedState>((p) => new SavedState(p));

		}

		/// <summary>
		/// Missing keys default to 0. RequestLayout then lets OnLayoutChildren clamp the stored
		/// offsets to the current content.
		/// </summary>
		public void ReadSavedState(IPreferences preferences, DateTime date)
		{
			_scrollX = (int)preferences.GetPreference(XPositionKey(date), 0);
			_scrollY = (int)preferences.GetPreference(YPositionKey(date), 0);
			RequestLayout();
		}

		public void WriteSavedState(IPreferences preferences, DateTime date)
		{
			preferences.PutPreference(XPositionKey(date), _scrollX);
			preferences.PutPreference(YPositionKey(date), _scrollY);
		}

		static string XPositionKey(DateTime day)
		{
			return PositionKey("ScrollX", day);
		}

		static string YPositionKey(DateTime day)
		{
			return PositionKey("ScrollY", day);
		}

		/// <summary>
		/// Keys are unique per calendar day; month and day are written without zero padding.
		/// </summary>
		static string PositionKey(string prefix, DateTime day)
		{
			return string.Format("{0}_{1}-{2}-{3}", prefix, day.Year, day.Month, day.Day);
		}
	}
}
