// Stand-in for MvvmCross 4's value combiners (MvvmCross.Binding.Combiners): functions of several binding sources,
// used in layouts as Name(Source1, Source2, ...), and the registry the binding builder fills by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Binding.Bindings.Source;

namespace MvvmCross.Binding.Combiners
{
	public interface IMvxValueCombiner
	{
		Type SourceType(IEnumerable<IMvxSourceStep> steps);
		void SetValue(IEnumerable<IMvxSourceStep> steps, object value);
		bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value);
	}

	/// <summary>
	/// Base with overridables; by default it gives no value and takes none back.
	/// </summary>
	public abstract class MvxValueCombiner : IMvxValueCombiner
	{
		public virtual Type SourceType(IEnumerable<IMvxSourceStep> steps)
		{
			return typeof(object);
		}

		public virtual void SetValue(IEnumerable<IMvxSourceStep> steps, object value)
		{
		}

		public virtual bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
		{
			value = MvxBindingConstant.UnsetValue;
			return false;
		}

		/// <summary>
		/// The steps' values; false when one of them has none.
		/// </summary>
		protected static bool TryGetValues(IEnumerable<IMvxSourceStep> steps, out List<object> values)
		{
			values = steps.Select(s => s.GetValue()).ToList();
			return values.All(v => v != MvxBindingConstant.UnsetValue && v != MvxBindingConstant.DoNothing);
		}
	}

	public interface IMvxValueCombinerLookup
	{
		IMvxValueCombiner Find(string combinerName);
	}

	public interface IMvxValueCombinerRegistry
	{
		void AddOrOverwrite(string name, IMvxValueCombiner combiner);
	}

	public class MvxValueCombinerRegistry : IMvxValueCombinerLookup, IMvxValueCombinerRegistry
	{
		private readonly Dictionary<string, IMvxValueCombiner> _combiners = new Dictionary<string, IMvxValueCombiner>();

		public IMvxValueCombiner Find(string combinerName)
		{
			IMvxValueCombiner combiner;
			lock (_combiners)
				_combiners.TryGetValue(combinerName, out combiner);
			return combiner;
		}

		public void AddOrOverwrite(string name, IMvxValueCombiner combiner)
		{
			lock (_combiners)
				_combiners[name] = combiner;
		}

		/// <summary>
		/// Registers the combiners every binding builder gives: Format, If, Not, And, Or.
		/// </summary>
		public void FillDefaults()
		{
			// Only these five names are registered; the MvvmCross binding builder also registers
			// further combiners, among them Add and Single, so a layout naming one of those gets
			// null from Find here.
			AddOrOverwrite("Format", new MvxFormatValueCombiner());
			AddOrOverwrite("If", new MvxIfValueCombiner());
			AddOrOverwrite("Not", new MvxNotValueCombiner());
			AddOrOverwrite("And", new MvxAndValueCombiner());
			AddOrOverwrite("Or", new MvxOrValueCombiner());
		}

		/// <summary>
		/// Null, false, zero and the empty string are false.
		/// </summary>
		internal static bool IsTrue(object value)
		{
			if (value == null || value == MvxBindingConstant.UnsetValue)
				return false;
			if (value is bool)
				return (bool)value;
			var text = value as string;
			if (text != null)
				return text.Length > 0;
			if (value is IConvertible && !(value is char) && !(value is DateTime))
				return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
			return true;
		}
	}

	/// <summary>
	/// Format(format, value1, value2...) = string.Format.
	/// </summary>
	public class MvxFormatValueCombiner : MvxValueCombiner
	{
		public override Type SourceType(IEnumerable<IMvxSourceStep> steps)
		{
			return typeof(string);
		}

		public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
		{
			var values = steps.Select(s => s.GetValue()).Select(v => v == MvxBindingConstant.UnsetValue ? null : v).ToList();
			value = values.Count == 0 ? null : string.Format(CultureInfo.CurrentUICulture, values[0]?.ToString() ?? string.Empty, values.Skip(1).ToArray());
			return true;
		}
	}

	/// <summary>
	/// If(test, whenTrue[, whenFalse]).
	/// </summary>
	public class MvxIfValueCombiner : MvxValueCombiner
	{
		public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
		{
			var list = steps.ToList();
			var test = MvxValueCombinerRegistry.IsTrue(list[0].GetValue());
			value = test ? (list.Count > 1 ? list[1].GetValue() : true) : (list.Count > 2 ? list[2].GetValue() : MvxBindingConstant.UnsetValue);
			return value != MvxBindingConstant.UnsetValue;
		}
	}

	public class MvxNotValueCombiner : MvxValueCombiner
	{
		public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
		{
			value = !MvxValueCombinerRegistry.IsTrue(steps.First().GetValue());
			return true;
		}
	}

	public class MvxAndValueCombiner : MvxValueCombiner
	{
		public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
		{
			value = steps.All(s => MvxValueCombinerRegistry.IsTrue(s.GetValue()));
			return true;
		}
	}

	public class MvxOrValueCombiner : MvxValueCombiner
	{
		public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
		{
			value = steps.Any(s => MvxValueCombinerRegistry.IsTrue(s.GetValue()));
			return true;
		}
	}
}
