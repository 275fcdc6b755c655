// Stand-in for MvvmCross 4's binding basics (MvvmCross.Binding): binding modes, special values and descriptions.
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding
{
	public enum MvxBindingMode
	{
		Default,
		TwoWay,
		OneWay,
		OneTime,
		OneWayToSource
	}

	/// <summary>
	/// UnsetValue: the source has no value (a null on the path, a failed converter); the fallback or the target's
	/// default is shown. DoNothing: leave the target as it is.
	/// </summary>
	public static class MvxBindingConstant
	{
		public static readonly object UnsetValue = new object();
		public static readonly object DoNothing = new object();
	}

	/// <summary>
	/// One source of a binding: a property path, a literal, or a combiner over inner sources; each with an
	/// optional converter and fallback.
	/// </summary>
	public class MvxSourceStepDescription
	{
		public string SourcePropertyPath { get; set; }
		public bool IsLiteral { get; set; }
		public object Literal { get; set; }
		public string CombinerName { get; set; }
		public Combiners.IMvxValueCombiner Combiner { get; set; }
		public List<MvxSourceStepDescription> InnerSteps { get; set; }
		public string ConverterName { get; set; }
		public IMvxValueConverter Converter { get; set; }
		public object ConverterParameter { get; set; }
		public object FallbackValue { get; set; }
		public bool HasFallbackValue { get; set; }
	}

	public class MvxBindingDescription
	{
		public MvxBindingDescription()
		{
			Source = new MvxSourceStepDescription();
		}

		public string TargetName { get; set; }
		public MvxSourceStepDescription Source { get; set; }
		public MvxBindingMode Mode { get; set; }

		public override string ToString()
		{
			return string.Format("{0} {1}", TargetName, Source.SourcePropertyPath ?? Source.CombinerName ?? Source.Literal);
		}
	}

	public class MvxBindingRequest
	{
		public MvxBindingRequest(object source, object target, MvxBindingDescription description)
		{
			Source = source;
			Target = target;
			Description = description;
		}

		public object Source { get; set; }
		public object Target { get; set; }
		public MvxBindingDescription Description { get; set; }
	}
}
