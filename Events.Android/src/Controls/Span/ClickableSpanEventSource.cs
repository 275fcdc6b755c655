/*
 * A ClickableSpan that raises SpanClicked with the clicked widget each time the span is tapped.
 * When there are no subscribers, the click is ignored.
 */
using System;

using Android.Text.Style;
using Android.Views;

namespace Events.Android.Controls.Span
{
    public sealed class ClickableSpanEventSource
        : ClickableSpan
    {
        public sealed class ClickEventArgs
            : EventArgs
        {
            public ClickEventArgs(View view)
            {
                View = view;
            }

            public View View { get; }
        }

        public event EventHandler<ClickEventArgs> SpanClicked;

        public override void OnClick(View widget)
        {
            if (SpanClicked == null)
            {
                return;
            }

            SpanClicked(this, new ClickEventArgs(widget));
        }
    }
}
