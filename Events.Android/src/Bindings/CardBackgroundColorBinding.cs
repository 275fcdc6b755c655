/*
 * Sets a bound Color as a CardView's card background color; the view itself is handed to the
 * GenericViewBinding base.
 */
using Android.Graphics;
using Android.Support.V7.Widget;

namespace Events.Android.Bindings
{
    internal sealed class CardBackgroundColorBinding : GenericViewBinding<Color, CardView>
    {
        public CardBackgroundColorBinding(CardView view) : base(view)
        {

        }

        protected override void Apply(CardView view, Color value)
        {
            view.SetCardBackgroundColor(value);
        }
    }
}
