// Stand-in for MvvmCross 4's binding attributes (MvvmCross.Binding.Attributes).
using System;

namespace MvvmCross.Binding.Attributes
{
	/// <summary>
	/// Marks a view property that ClearAllBindings sets back to null, so it lets go of what bindings put in it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class MvxSetToNullAfterBindingAttribute : Attribute
	{
	}
}
