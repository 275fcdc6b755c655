/*
 * Marks a class with one or more resource-processor names; the attribute may repeat on one class
 * and is not inherited by subclasses.
 */
using System;

namespace Events.Data.Process.Images
{
	/// <summary>
	/// Resource processor of some content attributes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
	public sealed class ResourceProcessorAttribute : Attribute
	{
		private readonly string _name;

		public ResourceProcessorAttribute(string name)
		{
			// Null, empty or whitespace-only names are rejected, and the message shows a null name
			// as the text null.
			if(string.IsNullOrWhiteSpace(name))
			{
				throw new ArgumentException(string.Format("[ResourceProcessorAttribute name=`{0}']", name ?? "null"));
			}
			_name = name;
		}

		public string Name
		{
			get{ return _name;}
		}
	}
}
