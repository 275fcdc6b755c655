/*
 * Binds a string to a TextView, rendering each applied value as styled HTML through the
 * SetStyledHtml extension.
 */
using Android.Widget;
using Events.Android.Utils.Extensions;

namespace Events.Android.Bindings
{
	internal sealed class StyledHtmlTextBinding : GenericViewBinding<string, TextView>
	{
		public StyledHtmlTextBinding(TextView view) : base(view) { }
		protected override void Apply(TextView view, string value) => view.SetStyledHtml(value);
	}
}
