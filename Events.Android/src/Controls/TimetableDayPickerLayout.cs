using System;
using System.Drawing;
using System.Linq;

using Android.Content;
using Android.Graphics;
using Android.Views;

using Events.Android.Misc;
using Events.Android.Misc.Graphics;

using Math = System.Math;

namespace Events.Android.Controls
{
    /// <summary>
    /// Based on <see cref="ViewGroup"/> but we don't need it's ability to manage child views so we collapse it to 
    /// <see cref="LinearLayout"/> representing Timetable Day Picker ability.
    /// </summary>
    sealed class TimetableDayPickerLayout : ViewGroup
    {
        private readonly Size _screenSize;
        private readonly int _itemFull;
        private readonly int _itemCollapsed;

        public TimetableDayPickerLayout(Context ctx) : base(ctx)
        {
            _screenSize = ((IWindowManager) ctx.GetSystemService("window")).DefaultDisplay.Size();
            _itemFull = ctx.Resources.GetDimensionPixelSize(Resource.Dimension.conference_card_date_width);
            _itemCollapsed = ctx.Resources.GetDimensionPixelSize(Resource.Dimension.conference_card_date_width_collapsed);
        }

        int ItemWidthPx()
        {
            var itemsCount = ChildCount;

            // If the items fit at either full or collapsed width, the screen is split evenly, e.g.
            // 1080 px over 5 items gives 216 px each.
            if (_itemFull * itemsCount < _screenSize.Width || 
                _itemCollapsed * itemsCount < _screenSize.Width)
                return (int) Math.Floor(1f*_screenSize.Width/itemsCount);

            // Counting how many collapsed items will fit in screen
            var wholeItems = _screenSize.Width/_itemCollapsed;
            var freeScreenSpace = _screenSize.Width - wholeItems*_itemCollapsed;
            
            // if we have more then half item of free space - fit that additional item as collapsed 
            // if we have exactly one item on screen - skip that rule (to prevent items from overlapping)
            int rawItemsCount;
            // With one whole item and no rule exception, rawItemsCount would drop to zero and
            // later items would overlap.
            if (freeScreenSpace > _itemCollapsed/2 || wholeItems == 1)
                rawItemsCount = wholeItems;
            else
                rawItemsCount = wholeItems - 1;

            // The extra half item hints that the row scrolls, e.g. width 1080 and 4 items gives
            // floor(1080 / 4.5) = 240 px.
            var result = (int) Math.Floor(_screenSize.Width/(rawItemsCount + 0.5f));
            return result;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var itemsCount = ChildCount;
            var itemWidth = ItemWidthPx();

            for (var i = 0; i < itemsCount; i++)
            {
                // Children are placed side by side at equal widths; the height is the full bounds
                // passed in.
                var left = itemWidth * i;
                GetChildAt(i).Layout(left, 0, left + itemWidth, b - t);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var itemWidth = ItemWidthPx();

            var specPerItem = new MeasureSpecStruct(MeasureSpecMode.Exactly, itemWidth);
            var maxHeight = 0;

            foreach (var child in Enumerable.Range(0, ChildCount).Select(i => GetChildAt(i)))
            {
                MeasureChild(child, specPerItem, heightMeasureSpec);
                if (child.MeasuredHeight > maxHeight)
                    maxHeight = child.MeasuredHeight;
            }

            // Total width can exceed the screen when items are collapsed; ResolveSize then clamps
            // it to the parent's spec.
            var width = itemWidth*ChildCount;

            SetMeasuredDimension(ResolveSize(width, widthMeasureSpec), ResolveSize(maxHeight, heightMeasureSpec));
        }
    }
}
