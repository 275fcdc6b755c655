// Stand-in for MvvmCross 4's text parser base (the reader under the binding text parsers).
using System;
using System.Globalization;
using System.Text;

namespace MvvmCross.Platform.Parse.Binders.Source
{
	/// <summary>
	/// Reads a text left to right: whitespace, names, quoted strings and number/bool/null literals.
	/// </summary>
	public abstract class MvxParser
	{
		protected string FullText { get; private set; }
		protected int CurrentIndex { get; set; }

		protected bool IsComplete
		{
			get { return CurrentIndex >= FullText.Length; }
		}

		protected char CurrentChar
		{
			get { return FullText[CurrentIndex]; }
		}

		protected void Reset(string text)
		{
			FullText = text ?? string.Empty;
			CurrentIndex = 0;
		}

		protected void SkipWhitespace()
		{
			while (!IsComplete && char.IsWhiteSpace(CurrentChar))
				CurrentIndex++;
		}

		protected bool TryRead(char c)
		{
			SkipWhitespace();
			if (IsComplete || CurrentChar != c)
				return false;
			CurrentIndex++;
			return true;
		}

		protected string ReadName()
		{
			SkipWhitespace();
			var start = CurrentIndex;
			while (!IsComplete && (char.IsLetterOrDigit(CurrentChar) || CurrentChar == '_'))
				CurrentIndex++;
			return FullText.Substring(start, CurrentIndex - start);
		}

		protected string ReadQuoted()
		{
			var quote = CurrentChar;
			CurrentIndex++;
			var text = new StringBuilder();
			while (!IsComplete && CurrentChar != quote)
			{
				if (CurrentChar == '\\' && CurrentIndex + 1 < FullText.Length)
					CurrentIndex++;
				text.Append(CurrentChar);
				CurrentIndex++;
			}
			if (IsComplete)
				throw new FormatException("Unterminated string in binding text: " + FullText);
			CurrentIndex++;
			return text.ToString();
		}

		/// <summary>
		/// Turns a bare word into a number, bool or null when it is one; otherwise null and false.
		/// </summary>
		protected static bool TryParseLiteral(string word, out object value)
		{
			value = null;
			if (word == "null")
				return true;
			if (word == "true" || word == "false")
			{
				value = word == "true";
				return true;
			}
			long whole;
			if (long.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
			{
				value = whole >= int.MinValue && whole <= int.MaxValue ? (object)(int)whole : whole;
				return true;
			}
			double real;
			if (word.Length > 0 && (char.IsDigit(word[0]) || word[0] == '-') && double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
			{
				value = real;
				return true;
			}
			return false;
		}
	}
}
