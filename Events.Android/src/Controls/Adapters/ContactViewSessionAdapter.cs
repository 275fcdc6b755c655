/*
 * Binds session items into a linear layout through the base adapter, then paints each item's side
 * bar with a rounded horizontal gradient. The gradient runs from a blended variant of the item's
 * color to the item's color itself.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Views;
using Events.Android.Utils;
using Events.ViewModels;

namespace Events.Android.Controls.Adapters
{
	class ContactViewSessionAdapter : LinearLayoutAdapterWithClickCommand
	{
		public ContactViewSessionAdapter(Context ctx) : base(ctx)
		{
		}

		protected override View GetBindableView(View convertView, object dataContext, int templateId)
		{
			var view = base.GetBindableView(convertView, dataContext, templateId);
			// Every data item must be a SessionListItem, or this cast throws.
			var item = (SessionListItem)dataContext;

			DecorateView(view, item.Color);

			return view;
		}

		void DecorateView(View view, string stringColor)
		{
			// Color.ParseColor throws on a string it cannot parse, so every item color must be a
			// valid Android color string.
			Color color = Color.ParseColor(stringColor);

			int[] colors = {
				// gradient from this color
				ColorUtils.Blend(color).ToArgb(),

				// to this color
				color.ToArgb()
			};

			var gradientDrawable = new GradientDrawable(
				GradientDrawable.Orientation.LeftRight,
				colors);

			gradientDrawable.SetCornerRadius(Context.Resources.GetDimension(Resource.Dimension.session_calendar_corner_radius));

			// Every item template used with this adapter must contain a view with the SideBar id.
			var sideBar = view.FindViewById(Resource.Id.SideBar);
			sideBar.SetBackground(gradientDrawable);
		}
	}
}
