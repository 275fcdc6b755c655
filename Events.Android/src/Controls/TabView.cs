/*
 * Shows a horizontal row of tabs, one per SegmentItemViewModel, each either an icon or an
 * upper-cased title. Setting ItemsSource replaces the list under a lock and calls
 * NotifyDataChanged, which rebuilds every child and selects the first. Each child keeps an
 * ItemViewState in its Tag for SetHighlighted to restyle it, and OnItemClick updates SelectedIndex
 * and raises SelectedItemChanged.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Views;

using Events.Logging;
using Events.ViewModels;

using MvvmCross.Platform;

using Android.App;
using Android.OS;
using Android.Util;

namespace Events.Android.Controls
{
	class TabView : LinearLayout, IItemsContainer
	{
		Drawable _highlightedBackground;

		readonly ILogger _logger = LoggerFactory.Create<TabView> ();
		/// <summary>
		/// Read and replaced only under a lock on itself; the rebuild works from a copy so the lock
		/// is not held while views are created.
		/// </summary>
		readonly List<SegmentItemViewModel> _source = new List<SegmentItemViewModel> ();

		int _selectedIndex = -1;

		TabView (Context context): base(context)
		{

		}

		public static TabView Create(Context context)
		{
			var tabView = new TabView (context) 
			{
				Orientation = Orientation.Horizontal
			};
			tabView.SetGravity (GravityFlags.CenterVertical);
			return tabView;
		}

		public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

		#region IItemsContainer implementation

		IEnumerable IItemsContainer.ItemsSource 
		{
			get 
			{
				lock (_source) {
					return _source.ToArray ();
				}
			}
			set
			{
				// A null source is ignored and the current tabs stay.
				if (value != null) {
					lock (_source) {
						_source.Clear ();
						_source.AddRange (value.Cast<SegmentItemViewModel>());
					}
					NotifyDataChanged ();
				}	
			}
		}

		public int SelectedIndex
		{
			get
			{
				return _selectedIndex;
			}
			private set
			{
				// Setting the current index again does nothing, so no restyling happens.
				if (object.Equals (_selectedIndex, value)) {
					return;
				}

				_selectedIndex = value;

				// Only 0 to ChildCount-1 is accepted; e.g. with three tabs, 3 throws
				// ArgumentOutOfRangeException.
				if (_selectedIndex < 0 || _selectedIndex >= ChildCount) {
					throw new ArgumentOutOfRangeException (string.Format (
						"arg: position={2}; range: [{0}; {1}])",
						0,
						ChildCount,
						_selectedIndex
					));
				}

				for (int i = 0; i < ChildCount; i++) {
					var child = GetChildAt (i);
					SetHighlighted (child, i == _selectedIndex);
				}
			}
		}
			
		/// <summary>
		/// The view must be a tab built by CreateTabView: its Tag holds an ItemViewState and its
		/// first child is the ImageView or TextView.
		/// </summary>
		void SetHighlighted(View view, bool highlighted)
		{
			var state = view.Tag as ItemViewState;

			view.SetBackground (highlighted ? GetHighlightedBackground () : null);
			state.Highlighted = highlighted;

			var viewGroup = (ViewGroup)view;

			if (state.IsImage) {
				var image = (ImageView)viewGroup.GetChildAt(0);

				// GetIdentifier yields 0 when no drawable has the name, so a missing "_pressed"
				// variant means the one icon is tinted instead: white and opaque when selected,
				// black at 55% alpha otherwise.
				if (GetResourceByName (state.ImageName + "_pressed") == 0) {
				    // No image state
					image.SetImageResource (GetResourceByName (state.ImageName));
					image.SetColorFilter (highlighted ? Color.White : Color.Black, PorterDuff.Mode.SrcIn);
					image.Alpha = highlighted ? 1.0f : 0.55f;
				} else {
					int imageRes = GetResourceByName (highlighted ? state.ImageName + "_pressed" : state.ImageName);
					image.SetImageResource (imageRes);
				}
			} else {
				var text = (TextView)viewGroup.GetChildAt(0);
				text.SetTextColor (highlighted ? Color.White : Color.Black);
			}

			view.Tag = state;
			view.Invalidate ();
		}

		Drawable GetHighlightedBackground()
		{
			// Built once and then shared by every highlighted tab.
			if (_highlightedBackground == null) {
				var colorGradient = new GradientDrawable ();
				colorGradient.SetShape (ShapeType.Rectangle);
				Color mainColor = Color.ParseColor(GetConferenceColor ());
				colorGradient.SetColor (mainColor.ToArgb ());

				Color subColor = mainColor;
				// Alpha 153 of 255 makes this layer 60% opaque.
				subColor.A = 153;
				var subColorGradientDrawable = new GradientDrawable ();
				subColorGradientDrawable.SetColor (subColor.ToArgb ());
				subColorGradientDrawable.SetBounds (0, 0, 0, 15);

				var drawable = new ColorDrawable (Color.White);
				var layerDrawable = new LayerDrawable (new Drawable[] {colorGradient, drawable, subColorGradientDrawable});
				// The white layer and the translucent color layer stop HighlightLineBottomOffset
				// above the bottom, so the full-color base shows there as a solid line with a
				// lighter tint of the same color above it.
				layerDrawable.SetLayerInset (1, 0, 0, 0, TabDimensions.HighlightLineBottomOffset);
				layerDrawable.SetLayerInset (2, 0, 0, 0, TabDimensions.HighlightLineBottomOffset);
				_highlightedBackground = layerDrawable;
			}

			return _highlightedBackground;
		}

		static class TabDimensions
		{
			/// <summary>
			/// Converted from dp to pixels once, at type initialization; e.g. 56 dp on a screen
			/// with density 2.0 is 112 px, truncated by the int cast.
			/// </summary>
			public static readonly int ItemHeight = (int) TypedValue.ApplyDimension (ComplexUnitType.Dip, 56f, Application.Context.Resources.DisplayMetrics);

			public static readonly int ImageWidth = (int) Application.Context.Resources.GetDimension(Resource.Dimension.tabbed_bar_image_tab_width);
			public static readonly int TextWidth = (int) Application.Context.Resources.GetDimension(Resource.Dimension.tabbed_bar_text_tab_width);

			public static readonly int TextPadding = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 6f, Application.Context.Resources.DisplayMetrics);

			public static readonly int HighlightLineBottomOffset = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 4f, Application.Context.Resources.DisplayMetrics);
		}

		public void NotifyDataChanged()
		{
			_logger.Debug ("Data changed");

			RemoveAllViews ();

			SegmentItemViewModel[] items;

			lock (_source) 
			{
				items = _source.ToArray();
			}

			foreach (var item in items.Select(CreateTabView)) 
			{
				AddView (item);
			}

			// Resetting the field first keeps the setter's equality check from skipping index 0,
			// so the first tab is highlighted after every rebuild; with no items it stays -1.
			_selectedIndex = -1;

			if (ChildCount > 0) 
			{
				SelectedIndex = 0;
			}

			this.Invalidate ();
		}

		View CreateTabView(SegmentItemViewModel model)
		{
			var tabView = new RelativeLayout (Context);
			var state = new ItemViewState () 
			{
				Highlighted = false,
				ImageName = model.IconName
			};

			// A non-blank icon name makes an icon tab of ImageWidth; otherwise a text tab of
			// TextWidth shows the title on one line, cut with an ellipsis.
			if (!string.IsNullOrWhiteSpace (model.IconName)) 
			{
				tabView.LayoutParameters = new LinearLayout.LayoutParams(
					TabDimensions.ImageWidth, 
					TabDimensions.ItemHeight
				);

				var imageView = new ImageView (Context);
				imageView.LayoutParameters = new RelativeLayout.LayoutParams (
					ViewGroup.LayoutParams.MatchParent, 
					ViewGroup.LayoutParams.MatchParent
				);

				int imageRes = GetResourceByName (model.IconName);
				imageView.SetImageResource (imageRes);
				imageView.SetScaleType (ImageView.ScaleType.Center);

				tabView.AddView (imageView);

				state.IsImage = true;
			} else 
			{
				tabView.LayoutParameters = new LinearLayout.LayoutParams(
					TabDimensions.TextWidth, 
					TabDimensions.ItemHeight
				);

				var textView = new TextView (Context);
				textView.SetTextSize (ComplexUnitType.Sp, 14f);
				textView.SetLines (1);
				textView.Ellipsize = global::Android.Text.TextUtils.TruncateAt.End;

				textView.SetPadding (TabDimensions.TextPadding, 0, TabDimensions.TextPadding, 0);

				var textLayoutParams = new RelativeLayout.LayoutParams(
					ViewGroup.LayoutParams.WrapContent, 
					ViewGroup.LayoutParams.WrapContent
				);
				textLayoutParams.AddRule (LayoutRules.CenterInParent);
				textView.LayoutParameters = textLayoutParams;

				textView.SetText (model.Title.ToUpperInvariant (), TextView.BufferType.Normal);
				textView.SetTextColor (Color.Black);

				tabView.AddView (textView);
			}

			tabView.Tag = state;
			tabView.Click += OnItemClick;

			return tabView;
		}

		void OnItemClick(object sender, EventArgs e)
		{
			int index = 0;
			for (int i = 0; i < ChildCount; i++) 
			{
				// If the sender is not found, index stays 0 and the first tab is selected.
				if (GetChildAt (i).Equals (sender)) 
				{
					index = i;
					break;
				}
			}

			SelectedIndex = index;

			// The event is raised on every click, even when the tab was already selected and the
			// setter changed nothing.
			var handler = SelectedItemChanged;
			if (handler != null) 
			{
				SelectedItemChanged.Invoke (this, new SelectedItemChangedEventArgs (SelectedIndex));
			}
		}

		Java.Lang.Object IItemsContainer.SelectedItem 
		{
			get 
			{
				// With no selection this asks for child -1, for which Android returns null.
				return GetChildAt (SelectedIndex);
			}
		}

		void IItemsContainer.SetSelection(int position)
		{
			if (SelectedIndex != position) 
			{
				SelectedIndex = position;
			}
		}

		#endregion

		int GetResourceByName (string name)
		{
			return Context.Resources.GetIdentifier (name, "drawable", Context.PackageName);
		}

		class ItemViewState : Java.Lang.Object
		{
			public ItemViewState () { }

			public bool Highlighted { get; set; }

			public bool IsImage { get; set; }

			public string ImageName { get; set; }
		}

		static string GetConferenceColor()
		{
			// The highlight color comes from the current conference settings, as a string that
			// Color.ParseColor must accept.
			return Mvx.Resolve<IConferenceManager> ().CurrentConference.Settings.ConferenceColor;
		}
	}
}
