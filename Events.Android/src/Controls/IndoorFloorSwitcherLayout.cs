using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
	/// <summary>
	/// A row of floor names over the indoor map; tapping a name raises ItemClicked with its index,
	/// and the selected floor's name is shown as selected.
	/// </summary>
	[Register("events.android.controls.IndoorFloorSwitcherLayout")]
	internal class IndoorFloorSwitcherLayout : LinearLayout
	{
		public sealed class FloorChangedEventArgs : EventArgs
		{
			public FloorChangedEventArgs(int index)
			{
				Index = index;
			}

			public int Index { get; }
		}

		private readonly List<string> _items = new List<string>();

		public IndoorFloorSwitcherLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Orientation = Orientation.Horizontal;
		}

		public event EventHandler<FloorChangedEventArgs> ItemClicked;

		public void ClearItems()
		{
			_items.Clear();
		}

		public void AddItems(IEnumerable<string> items)
		{
			_items.AddRange(items);
		}

		/// <summary>
		/// Rebuilds one equally wide tab per floor name from the current items.
		/// </summary>
		public void NotifyCollectionChanged()
		{
			RemoveAllViews();
			for (var i = 0; i < _items.Count; i++)
			{
				var index = i;
				var tab = new TextView(Context)
				{
					Text = _items[i],
					Gravity = GravityFlags.Center,
					Clickable = true,
					LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1f)
				};
				tab.Click += (sender, e) => ItemClicked?.Invoke(this, new FloorChangedEventArgs(index));
				AddView(tab);
			}
		}

		public void SetSelectedAt(int index)
		{
			for (var i = 0; i < ChildCount; i++)
			{
				GetChildAt(i).Selected = i == index;
			}
		}
	}
}
