using System.Collections.Generic;
using System.Linq;

using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Source;
using MvvmCross.Binding.Combiners;

namespace Events.Android.ValuesConversion
{
	/// <summary>
	/// Joins a contact's name parts (for example first and last name) with spaces, leaving out
	/// the empty ones.
	/// </summary>
	public sealed class ContactItemName : MvxValueCombiner
	{
		public override System.Type SourceType(IEnumerable<IMvxSourceStep> steps)
		{
			return typeof(string);
		}

		public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
		{
			var parts = steps.Select(s => s.GetValue())
				.Where(v => v != null && v != MvxBindingConstant.UnsetValue && v != MvxBindingConstant.DoNothing)
				.Select(v => v.ToString().Trim())
				.Where(s => s.Length > 0);
			value = string.Join(" ", parts);
			return true;
		}
	}
}
