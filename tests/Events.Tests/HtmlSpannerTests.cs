/*
 * Checks that HtmlSpanner.FromHtml turns markup into plain text plus styling spans, comparing both
 * the whole string and the exact text each span covers, and that empty input yields empty text
 * with no spans.
 */
using System.Linq;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Net.Braremex.Htmlspanner;
using Xunit;

namespace Events.Tests
{
	public class HtmlSpannerTests
	{
		[Fact]
		public void FromHtml_gives_the_text_with_its_styles ()
		{
			var spanned = (SpannableBase) new HtmlSpanner (null).FromHtml (
				"<h1>Title</h1><p>Hello <b>bold</b> and <i>it</i> <u>u</u><br>next <a href=\"http://x.test/a?b=1&amp;c=2\">link</a></p><ul><li>one</li><li>two</li></ul>");

			Assert.Equal ("Title\n\nHello bold and it u\nnext link\n\none\ntwo", spanned.ToString ());
			// A span's covered text is the substring from its start to its end, so each check pins
			// the exact range rather than just the span's presence.
			string Covered (object span) => spanned.ToString ().Substring (spanned.GetSpanStart ((Java.Lang.Object) span), spanned.GetSpanEnd ((Java.Lang.Object) span) - spanned.GetSpanStart ((Java.Lang.Object) span));
			Assert.Equal ("Title", Covered (spanned.GetSpans<RelativeSizeSpan> (0, spanned.Length ()).Single ()));
			var styles = spanned.GetSpans<StyleSpan> (0, spanned.Length ());
			// Bold is expected twice, on the b element and on the heading; sorting makes the check
			// independent of span order.
			Assert.Equal (new [] { "bold", "Title" }, styles.Where (s => s.Style == TypefaceStyle.Bold).Select (Covered).OrderBy (t => t).ToArray ());
			Assert.Equal ("it", Covered (styles.Single (s => s.Style == TypefaceStyle.Italic)));
			Assert.Equal ("u", Covered (spanned.GetSpans<UnderlineSpan> (0, spanned.Length ()).Single ()));
			var link = spanned.GetSpans<URLSpan> (0, spanned.Length ()).Single ();
			Assert.Equal ("link", Covered (link));
			// The &amp; in the href must come out decoded as a plain ampersand.
			Assert.Equal ("http://x.test/a?b=1&c=2", link.URL);
			Assert.Equal (new [] { "one", "two" }, spanned.GetSpans<BulletSpan> (0, spanned.Length ()).Select (Covered).ToArray ());
		}

		[Fact]
		public void FromHtml_of_an_empty_string_is_empty_text ()
		{
			var spanned = new HtmlSpanner (null).FromHtml (string.Empty);
			Assert.Equal (0, spanned.Length ());
			// An empty range with no type filter returns no spans at all.
			Assert.Empty (spanned.GetSpans (0, 0, null));
		}
	}
}
