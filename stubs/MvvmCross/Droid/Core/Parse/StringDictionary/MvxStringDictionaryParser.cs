// Stand-in for MvvmCross 4's string dictionary text (MvvmCross.Core.Parse.StringDictionary): a string dictionary
// written as {'key':'value','other':null}, quotes and backslashes escaped with a backslash, and read back.
using System;
using System.Collections.Generic;
using System.Text;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Core.Parse.StringDictionary
{
	public class MvxStringDictionaryWriter
	{
		public string Write(IDictionary<string, string> dictionary)
		{
			if (dictionary == null)
				return "{}";
			var text = new StringBuilder("{");
			var first = true;
			foreach (var pair in dictionary)
			{
				if (!first)
					text.Append(',');
				first = false;
				Quote(text, pair.Key);
				text.Append(':');
				if (pair.Value == null)
					text.Append("null");
				else
					Quote(text, pair.Value);
			}
			return text.Append('}').ToString();
		}

		private static void Quote(StringBuilder text, string value)
		{
			text.Append('\'');
			foreach (var c in value)
			{
				if (c == '\'' || c == '\\')
					text.Append('\\');
				text.Append(c);
			}
			text.Append('\'');
		}
	}

	public class MvxStringDictionaryParser
	{
		private string _text;
		private int _index;

		public IDictionary<string, string> Parse(string textToParse)
		{
			_text = textToParse ?? string.Empty;
			_index = 0;
			var result = new Dictionary<string, string>();
			Expect('{');
			SkipWhitespace();
			if (Peek() == '}')
			{
				_index++;
				return result;
			}
			while (true)
			{
				var key = ReadQuoted();
				Expect(':');
				SkipWhitespace();
				string value;
				if (string.CompareOrdinal(_text, _index, "null", 0, 4) == 0)
				{
					_index += 4;
					value = null;
				}
				else
				{
					value = ReadQuoted();
				}
				result[key] = value;
				SkipWhitespace();
				if (Peek() == ',')
				{
					_index++;
					continue;
				}
				Expect('}');
				return result;
			}
		}

		private char Peek()
		{
			if (_index >= _text.Length)
				throw new MvxException("Unexpected end of string dictionary '{0}'", _text);
			return _text[_index];
		}

		private void SkipWhitespace()
		{
			while (_index < _text.Length && char.IsWhiteSpace(_text[_index]))
				_index++;
		}

		private void Expect(char c)
		{
			SkipWhitespace();
			if (Peek() != c)
				throw new MvxException("Expected '{0}' at {1} in string dictionary '{2}'", c, _index, _text);
			_index++;
		}

		private string ReadQuoted()
		{
			SkipWhitespace();
			var quote = Peek();
			if (quote != '\'' && quote != '"')
				throw new MvxException("Expected a quoted string at {0} in '{1}'", _index, _text);
			_index++;
			var value = new StringBuilder();
			while (Peek() != quote)
			{
				if (_text[_index] == '\\')
					_index++;
				value.Append(Peek());
				_index++;
			}
			_index++;
			return value.ToString();
		}
	}
}
