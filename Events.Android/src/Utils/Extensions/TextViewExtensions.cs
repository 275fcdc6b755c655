/*
 * Renders HTML into a TextView as formatted text. A style block is built from the view's current
 * text size. The HTML is given that style, a UTF-8 meta charset and a body wrapper when it lacks a
 * charset or body tags. HtmlSpanner then turns the result into a spannable that is assigned to the
 * view. Null or whitespace input is passed to the spanner as an empty string.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Java.Lang;
using Net.Braremex.Htmlspanner;
using Net.Braremex.Htmlspanner.Spans;
using Debug = System.Diagnostics.Debug;
using Console = System.Console;
using ICharSequence = Java.Lang.ICharSequence;

namespace Events.Android.Utils.Extensions
{
	public static class TextViewExtensions
    {
		private static string CreateBodyStyle(TextView view)
		{
			// TextSize is in pixels, so the dp constants are converted with the display density.
			// At density 3 the 2 dp bonus is 6 px, turning a 42 px text size into 48 px for
			// .textlarge and 36 px for .textsmall, and the 20 dp list margin becomes 60 px.
			const int headerBonusPixelsCount = 2;
			const int ulLeftMarginInDp = 20;
			var headerBonusSizePixels = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, headerBonusPixelsCount, Application.Context.Resources.DisplayMetrics);

			var ulLeftMarginInPixels = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, ulLeftMarginInDp, Application.Context.Resources.DisplayMetrics);


			// Invariant formatting writes the float text size with a dot decimal separator under
			// any current culture; doubled braces are literal CSS braces.
			var styleString = FormattableString.Invariant($@"<style>
			* {{ margin: 0px; font-size: {view.TextSize}px; }}
			ol, ul {{ margin-left: {ulLeftMarginInPixels}px; }}
			.textlarge, .textlarge * {{ font-size: {view.TextSize + headerBonusSizePixels}px; }}
			.textsmall, .textsmall * {{ font-size: {view.TextSize - headerBonusSizePixels}px; }}
			.textheader, .textheader * {{ font-weight: bold; }}
			</style>");

			return styleString;
		}

		private static string CreateCorrectedHtmlString(string sourceString, string style)
		{
			var lowerCase = sourceString.ToLower();
			// Matching is case-insensitive through ToLower, but only the bare tags count, so a
			// body tag with attributes such as <body class="a"> does not match and the input gets
			// a second body wrapper.
			var needToAddBody = !lowerCase.Contains("<body>") || !lowerCase.Contains("</body>");
			var needToAddMetaCharsetUTF8 = !lowerCase.Contains("meta charset");

			// The generated style is only added when some correction is needed, so input that
			// already has both body tags and a meta charset is returned unchanged and without the
			// style.
			var needToCorrectHtmlString = needToAddMetaCharsetUTF8 || needToAddBody;

			var htmlString = sourceString;
			if (needToCorrectHtmlString)
			{
				var sb = new System.Text.StringBuilder();

				if (style != null)
					sb.Append(style);

				if (needToAddMetaCharsetUTF8)
					sb.Append("<meta charset=\"UTF-8\">");

				// For example, "<p>Hi</p>" becomes the style block, then the meta charset, then
				// "<body><p>Hi</p></body>".
				if (needToAddBody)
					sb.Append($"<body>{sourceString}</body>");
				else
					sb.Append(sourceString);

				htmlString = sb.ToString();
			}
			return htmlString;
		}

		public static void SetStyledHtml(this TextView self, string html)
		{
			var style = CreateBodyStyle(self);

			var correctedHtml = !string.IsNullOrWhiteSpace(html) ? CreateCorrectedHtmlString(html, style) : string.Empty;

			var spanner = new HtmlSpanner(Application.Context);
			ISpannable sequence = spanner.FromHtml(correctedHtml);
			self.TextFormatted = sequence;
		}
	}
}
