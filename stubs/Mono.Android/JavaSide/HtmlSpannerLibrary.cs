// Stand-in for the Java side of the HTML-to-styled-text library that 004 binds: fromHtml turns HTML into
// styled text (bold, italic, underline, links, headings, paragraphs, line breaks, list items).
// Style sheets, fonts and tables are not rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using HtmlAgilityPack;

namespace Android.Runtime.JavaSide
{
	public static class HtmlSpannerLibrary
	{
		const string Spanner = "net/braremex/htmlspanner/HtmlSpanner";

		internal static void Register ()
		{
			JavaClasses.Method (Spanner, "fromHtml(Ljava/lang/String;)Landroid/text/Spannable;", (self, args) => FromHtml (args [0] as string));
		}

		static readonly HashSet<string> Blocks = new HashSet<string> { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "ul", "ol", "li", "blockquote", "table", "tr" };
		static readonly HashSet<string> Skipped = new HashSet<string> { "style", "script", "head", "title", "meta" };
		static readonly float [] HeaderSizes = { 1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 1f };

		public static SpannableStringBuilder FromHtml (string html)
		{
			var result = new SpannableStringBuilder ();
			if (string.IsNullOrEmpty (html))
				return result;
			var doc = new HtmlDocument ();
			doc.LoadHtml (html);
			Append (doc.DocumentNode, result);
			var text = result.ToString ();
			var end = text.Length;
			while (end > 0 && text [end - 1] == '\n')
				end--;
			if (end < text.Length)
				result.Delete (end, text.Length);
			return result;
		}

		static void NewLine (SpannableStringBuilder sb)
		{
			var text = sb.ToString ();
			if (text.Length > 0 && text [text.Length - 1] != '\n')
				sb.Append ('\n');
		}

		static void Append (HtmlNode node, SpannableStringBuilder sb)
		{
			if (node.NodeType == HtmlNodeType.Comment)
				return;
			if (node.NodeType == HtmlNodeType.Text) {
				var text = Regex.Replace (HtmlEntity.DeEntitize (node.InnerText), @"\s+", " ");
				var current = sb.ToString ();
				if (current.Length == 0 || current [current.Length - 1] == '\n' || current [current.Length - 1] == ' ')
					text = text.TrimStart ();
				sb.Append (text);
				return;
			}
			var name = node.Name.ToLowerInvariant ();
			if (Skipped.Contains (name))
				return;
			if (name == "br") {
				sb.Append ('\n');
				return;
			}
			if (Blocks.Contains (name))
				NewLine (sb);
			var start = sb.Length ();
			foreach (var child in node.ChildNodes)
				Append (child, sb);
			var end = sb.Length ();
			var spans = new List<Java.Lang.Object> ();
			switch (name) {
			case "b":
			case "strong":
				spans.Add (new StyleSpan (TypefaceStyle.Bold));
				break;
			case "i":
			case "em":
			case "cite":
				spans.Add (new StyleSpan (TypefaceStyle.Italic));
				break;
			case "u":
				spans.Add (new UnderlineSpan ());
				break;
			case "s":
			case "strike":
			case "del":
				spans.Add (new StrikethroughSpan ());
				break;
			case "a":
				var href = node.GetAttributeValue ("href", null);
				if (href != null)
					spans.Add (new URLSpan (HtmlEntity.DeEntitize (href)));
				break;
			case "li":
				spans.Add (new BulletSpan ());
				break;
			default:
				if (name.Length == 2 && name [0] == 'h' && char.IsDigit (name [1]) && name [1] >= '1' && name [1] <= '6') {
					spans.Add (new RelativeSizeSpan (HeaderSizes [name [1] - '1']));
					spans.Add (new StyleSpan (TypefaceStyle.Bold));
				}
				break;
			}
			if (end > start)
				foreach (var span in spans)
					sb.SetSpan (span, start, end, SpanTypes.ExclusiveExclusive);
			if (Blocks.Contains (name)) {
				NewLine (sb);
				if (name == "p" || name [0] == 'h')
					sb.Append ('\n');
			}
		}
	}
}
