/*
 * Tab header view with an icon and a label, colored by its selection state. The constructor stores
 * the icon, the name and the selected color, then inflates the layout and binds both child views.
 * Every assignment to TabSelected repaints them through UpdateViewState. A selected tab tints its
 * icon with the given color and shows black text; an unselected tab uses one light gray for both.
 */
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;

using Events.Android.Misc.Graphics;
using Events.Android.Services;
using Android.Graphics;

namespace Events.Android.Controls
{
	public class MyOfficeTabView : LinearLayout
	{
		public MyOfficeTabView(global::Android.Content.Context context, int tabIconId, string tabName, Color selectedIconColor)
			: base(context)
		{
			_tabIconId = tabIconId;
			_tabName = tabName;
			_selectedIconColor = selectedIconColor;

			// Initialize reads the three fields set just above, so they must be assigned before
			// this call.
			Initialize();
		}

		private void Initialize()
		{
			View.Inflate(Context, Resource.Layout.view_my_office_tab, this);

			_tabNameView = FindViewById<TextView>(Resource.Id.tab_name);
			var typeface = _typefaceManager.GetTypeface ("Roboto-Regular");
			_tabNameView.SetTypeface (typeface, TypefaceStyle.Normal);
			_tabNameView.Text = _tabName; 
			
			_tabIconView = FindViewById<ImageView>(Resource.Id.tab_icon);		
			_tabIconView.SetImageResource(_tabIconId);

			// Paints the initial unselected state, because _selected starts out false.
			UpdateViewState();
		}

		private TextView _tabNameView;
		private ImageView _tabIconView;
		private int _tabIconId;
		private string _tabName;

		private Color _selectedIconColor;

		public bool TabSelected
		{
			get { return _selected; }
			set
			{
				_selected = value;
				UpdateViewState();
			}
		}
		private bool _selected;

		private readonly Color _notSelectedColor =
			Color.Argb(255, 199, 199, 204);


		private void UpdateViewState()
		{
			var iconColor = TabSelected ? _selectedIconColor : _notSelectedColor;
			var textColor = TabSelected ? Color.Black : _notSelectedColor;

			// SrcIn keeps the icon's shape but replaces its colors with the tint.
			_tabIconView.SetColorFilter(iconColor, PorterDuff.Mode.SrcIn);
			_tabNameView.SetTextColor(textColor);
		}

		/// <summary>
		/// This field initializer runs before the constructor body, so the typeface manager is
		/// already resolved when Initialize uses it.
		/// </summary>
		private readonly IAndroidTypefaceManager _typefaceManager = Mvx.Resolve<IAndroidTypefaceManager>();
	}
}
