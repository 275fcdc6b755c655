/*
 * An Android input filter that deletes every occurrence of a restricted substring from incoming
 * text, and CreateIgnoreNewline builds one that strips line feeds. It rebuilds the source with
 * only the start..end range cleaned, keeping the parts before and after, and copies that range's
 * spans when the source is styled.
 */
using System;
using Android.Runtime;
using Android.Text;
using Java.Lang;
using String = Java.Lang.String;

namespace Events.Android.Utils
{
	public class InputFilterCharactersFilter : Java.Lang.Object, IInputFilter
	{
		readonly string _restricted;

		public InputFilterCharactersFilter (string restricted)
		{
			_restricted = restricted;
		}

		public static InputFilterCharactersFilter CreateIgnoreNewline()
		{
			return new InputFilterCharactersFilter ("\n");
		}

		public ICharSequence FilterFormatted (
			ICharSequence source, 
			int start, 
			int end, 
			ISpanned dest, 
			int dstart, 
			int dend)
		{
			// An empty insertion, such as a deletion, returns null, which Android takes as
			// accepting the change unaltered.
			if (end - start == 0)
				return null;

			var head = source.SubSequence (0, start);
			var body = source.SubSequence (start, end).Replace (_restricted, string.Empty);
			var tail = source.SubSequence (end, source.Length ());
			var result = new Java.Lang.StringBuilder (head.Length + body.Length + tail.Length)
				.Append (head)
				.Append (body)
				.Append (tail)
				.ToString ();

			if (source is ISpanned)
			{
				var spannableString = new SpannableString (result);
				global::Android.Text.TextUtils.CopySpansFrom ((ISpanned)source, start, end, null, spannableString, 0);
				return spannableString;
			}
			return new String (result);
		}
	}
}
