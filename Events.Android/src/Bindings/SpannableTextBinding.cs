/*
 * Binds a character sequence to a TextView, keeping any spans it carries, such as styling.
 */
using Android.Widget;
using Java.Lang;

namespace Events.Android.Bindings
{
    internal sealed class SpannableTextBinding : GenericViewBinding<ICharSequence, TextView>
    {
        public SpannableTextBinding(TextView view) : base(view) { }

        protected override void Apply(TextView view, ICharSequence value)
        {
            // The Spannable buffer type lets spans be changed after the text is set.
            view.SetText(value, TextView.BufferType.Spannable);
        }
    }
}
