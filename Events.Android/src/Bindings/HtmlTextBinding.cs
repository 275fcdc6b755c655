/*
 * Binds a string to a TextView by parsing it as HTML, so markup such as tags and entities is
 * rendered rather than shown literally.
 */
using Android.Text;
using Android.Widget;
using Java.Lang;

namespace Events.Android.Bindings
{
    internal sealed class HtmlTextBinding : GenericViewBinding<string, TextView>
    {
        public HtmlTextBinding(TextView view) : base(view) { }

        protected override void Apply(TextView view, string value)
        {
            // Null clears the text instead of being passed to the HTML parser.
            if (value != null)
            {
                view.SetText(Html.FromHtml(value), TextView.BufferType.Normal);
            }
            else
            {
                view.SetText(string.Empty, TextView.BufferType.Normal);
            }
        }
    }
}
