/*
 * Registers the "Schedule" component with ScheduleViewModel as its view model and one
 * XML-configurable flag.
 */
using System;
using System.Xml.Serialization;

namespace Events.Components.Impl
{
	[Component("Schedule")]
	public sealed class ScheduleComponent : GenericXmlComponent
	{
		public ScheduleComponent()
		{
		}

		/// <summary>
		/// Stays false when the XML attribute is absent.
		/// </summary>
		[XmlAttribute("shouldCompressToSingleLocation")]
		public bool ShouldCompressToSingleLocation { get; set; }

		protected override Type ViewModelType
		{
			get
			{
				return typeof(ViewModels.ScheduleViewModel);
			}
		}
	}
}
