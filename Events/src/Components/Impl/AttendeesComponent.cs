/*
 * Registers the "Attendees" component, whose ViewModelType override points it at
 * AttendeesListViewModel for display.
 */
using System;

namespace Events.Components.Impl
{
	[Component("Attendees")]
	public sealed class AttendeesComponent : GenericXmlComponent
	{
		public AttendeesComponent()
		{
		}

		protected override Type ViewModelType
		{
			get
			{
				return typeof(ViewModels.AttendeesListViewModel);
			}
		}
	}
}
