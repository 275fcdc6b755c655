// Stand-in for Mono.Android's Java.Interop export attributes (methods a Java caller may reach by name).
using System;

namespace Java.Interop
{
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute () { }
		public ExportAttribute (string name) { Name = name; }
		public string Name { get; set; }
		public string SuperArgumentsString { get; set; }
		public Type [] Throws { get; set; }
	}

	[AttributeUsage (AttributeTargets.Method, AllowMultiple = false)]
	public sealed class ExportFieldAttribute : Attribute
	{
		public ExportFieldAttribute (string name) { Name = name; }
		public string Name { get; set; }
	}
}
