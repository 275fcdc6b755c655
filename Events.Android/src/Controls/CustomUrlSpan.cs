/*
 * Draws a clickable URL span in a chosen colour, with or without underline, in place of the
 * default link look.
 */
using Android.Text.Style;
using Android.Text;
using Android.Graphics;

namespace Events.Android.Controls
{
    public class CustomUrlSpan : URLSpan
    {
        private readonly bool _underline;
        private readonly Color _linkColor;

        public CustomUrlSpan(string url, Color urlColor, bool underline)
            : base(url)
        {
            _underline = underline;
            _linkColor = urlColor;
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            // The base call runs first, so the two lines below override the colour and underline
            // it sets.
            base.UpdateDrawState(ds);
            ds.UnderlineText = _underline;
            ds.Color = _linkColor;
        }
    }
}
