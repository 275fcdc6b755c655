/*
 * Draws a drawable to the left of its text, with the drawable's resource id read from the IconText
 * styleable attributes when the view is inflated. Setting IconText to a new non-null string shows
 * that text with the drawable, and a blank string hides the view.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
    public class IconTextView: TextView
    {
        private int iconId;
        private string _text;
        public IconTextView(Context context, IAttributeSet attrs): base(context, attrs)
        {
            var arr = context.Theme.ObtainStyledAttributes(
                attrs, Resource.Styleable.IconText, 0, 0);
            try
            {
                // Index 0 is the first attribute of the IconText styleable; -1 is kept when it is
                // not set.
                iconId = arr.GetResourceId(0, -1);
            }
            finally
            {
                arr.Recycle();
            }
        }
        
        public string IconText
        {
            get
            {
                return _text;
            }
            set
            {
                // Null and unchanged values are ignored, so rebinding the same string does no
                // work.
                if (value == null || value == _text)
                {
                    return;
                }
                _text = value;
                SetIconText(_text);
            }
        }
        
        
        private void SetIconText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                // Gone also removes the view from layout, and nothing in this class sets
                // Visibility back.
                Visibility = ViewStates.Gone;
                return;
            }

            SetText(text, BufferType.Normal);
            SetCompoundDrawablesWithIntrinsicBounds(iconId, 0, 0, 0);
        }
    }
}
