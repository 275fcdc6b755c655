// Stand-in for MvvmCross 4's binding text parser (the "Swiss"/"Tibet" syntax of MvxBind attributes).
//
// "Target Source.Path, Converter=Name, ConverterParameter=x, FallbackValue=y, Mode=TwoWay; Target2 ..."; a source
// may also be a literal ('text', 12, true, null) or a call Name(source, ...) of a registered value combiner, or of
// a converter (the first argument is its source, a second one its parameter).
using System;
using System.Collections.Generic;
using MvvmCross.Binding.Binders;
using MvvmCross.Binding.Combiners;
using MvvmCross.Binding.ValueConverters;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Parse.Binders.Source;

namespace MvvmCross.Binding.Parse.Binders.Source
{
	public interface IMvxBindingDescriptionParser
	{
		IEnumerable<MvxBindingDescription> Parse(string text);
	}

	public class MvxSwissBindingParser : MvxParser, IMvxBindingDescriptionParser
	{
		public IEnumerable<MvxBindingDescription> Parse(string text)
		{
			Reset(text);
			var descriptions = new List<MvxBindingDescription>();
			while (true)
			{
				SkipWhitespace();
				if (IsComplete)
					break;
				if (TryRead(';'))
					continue;
				descriptions.Add(ParseOne());
			}
			return descriptions;
		}

		private MvxBindingDescription ParseOne()
		{
			var description = new MvxBindingDescription { TargetName = ReadPath() };
			if (string.IsNullOrEmpty(description.TargetName))
				throw new MvxException("Binding target missing at {0} in '{1}'", CurrentIndex, FullText);
			SkipWhitespace();
			if (!IsComplete && CurrentChar != ',' && CurrentChar != ';')
				description.Source = ReadSource();
			else
				description.Source = new MvxSourceStepDescription { SourcePropertyPath = string.Empty };
			while (TryRead(','))
			{
				var key = ReadName();
				if (!TryRead('='))
					throw new MvxException("Expected '=' after {0} in '{1}'", key, FullText);
				ApplyKey(description, key, ReadValue());
			}
			SkipWhitespace();
			if (!IsComplete && !TryRead(';'))
				throw new MvxException("Unexpected '{0}' at {1} in binding '{2}'", CurrentChar, CurrentIndex, FullText);
			return description;
		}

		private void ApplyKey(MvxBindingDescription description, string key, object value)
		{
			var source = description.Source;
			switch (key)
			{
				case "Path":
					source.SourcePropertyPath = value?.ToString();
					break;
				case "Converter":
					source.ConverterName = value?.ToString();
					source.Converter = FindConverter(source.ConverterName);
					break;
				case "ConverterParameter":
					source.ConverterParameter = value;
					break;
				case "FallbackValue":
					source.FallbackValue = value;
					source.HasFallbackValue = true;
					break;
				case "Mode":
					description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value?.ToString() ?? "Default", true);
					break;
				case "CommandParameter":
					source.Converter = new MvxCommandParameterValueConverter();
					source.ConverterParameter = value;
					break;
				default:
					throw new MvxException("Unknown binding key {0} in '{1}'", key, FullText);
			}
		}

		private MvxSourceStepDescription ReadSource()
		{
			SkipWhitespace();
			if (CurrentChar == '\'' || CurrentChar == '"')
				return new MvxSourceStepDescription { IsLiteral = true, Literal = ReadQuoted() };
			var start = CurrentIndex;
			var word = ReadPath();
			object literal;
			if (TryParseLiteral(word, out literal))
				return new MvxSourceStepDescription { IsLiteral = true, Literal = literal };
			if (!TryRead('('))
				return new MvxSourceStepDescription { SourcePropertyPath = word };
			var arguments = new List<MvxSourceStepDescription>();
			if (!TryRead(')'))
			{
				do
					arguments.Add(ReadSource());
				while (TryRead(','));
				if (!TryRead(')'))
					throw new MvxException("Expected ')' after the arguments of {0} in '{1}'", word, FullText);
			}
			var combiner = FindCombiner(word);
			if (combiner != null)
				return new MvxSourceStepDescription { CombinerName = word, Combiner = combiner, InnerSteps = arguments };
			var converter = FindConverter(word, false);
			if (converter == null || arguments.Count == 0)
				throw new MvxException("No value combiner or converter named {0} (at {1} in '{2}')", word, start, FullText);
			var inner = arguments[0];
			if (inner.Converter != null || inner.InnerSteps != null)
				inner = new MvxSourceStepDescription { CombinerName = "Single", Combiner = new MvxSingleValueCombiner(), InnerSteps = new List<MvxSourceStepDescription> { inner } };
			inner.ConverterName = word;
			inner.Converter = converter;
			if (arguments.Count > 1)
				inner.ConverterParameter = arguments[1].IsLiteral ? arguments[1].Literal : arguments[1].SourcePropertyPath;
			return inner;
		}

		private object ReadValue()
		{
			SkipWhitespace();
			if (!IsComplete && (CurrentChar == '\'' || CurrentChar == '"'))
				return ReadQuoted();
			var word = ReadPath();
			object literal;
			return TryParseLiteral(word, out literal) ? literal : word;
		}

		/// <summary>
		/// A dotted path with indexers, up to a separator.
		/// </summary>
		private string ReadPath()
		{
			SkipWhitespace();
			var start = CurrentIndex;
			var depth = 0;
			while (!IsComplete)
			{
				var c = CurrentChar;
				if (c == '[')
					depth++;
				else if (c == ']')
					depth--;
				else if (depth == 0 && (char.IsWhiteSpace(c) || c == ',' || c == ';' || c == '(' || c == ')' || c == '='))
					break;
				CurrentIndex++;
			}
			return FullText.Substring(start, CurrentIndex - start);
		}

		private static IMvxValueConverter FindConverter(string name, bool required = true)
		{
			IMvxValueConverterLookup lookup;
			var converter = Mvx.TryResolve(out lookup) ? lookup.Find(name) : null;
			// This stub throws for a converter name it cannot find; MvvmCross's description parser
			// logs an error and binds without a converter.
			if (converter == null && required)
				throw new MvxException("No value converter named {0}", name);
			return converter;
		}

		private static IMvxValueCombiner FindCombiner(string name)
		{
			IMvxValueCombinerLookup lookup;
			return Mvx.TryResolve(out lookup) ? lookup.Find(name) : null;
		}

		/// <summary>
		/// Passes a single inner step through, so a converter can wrap an already converted source.
		/// </summary>
		private sealed class MvxSingleValueCombiner : MvxValueCombiner
		{
			public override bool TryGetValue(IEnumerable<Bindings.Source.IMvxSourceStep> steps, out object value)
			{
				foreach (var step in steps)
				{
					value = step.GetValue();
					return value != MvxBindingConstant.UnsetValue;
				}
				value = MvxBindingConstant.UnsetValue;
				return false;
			}

			public override void SetValue(IEnumerable<Bindings.Source.IMvxSourceStep> steps, object value)
			{
				foreach (var step in steps)
					step.SetValue(value);
			}
		}
	}
}
