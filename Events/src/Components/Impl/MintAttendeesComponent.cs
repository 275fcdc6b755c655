/*
 * Registers the "MintAttendees" component, whose only override names MintAttendeesViewModel as the
 * view model to show.
 */
using System;
namespace Events.Components.Impl
{
	[Component("MintAttendees")]
	public sealed class MintAttendeesComponent : GenericXmlComponent
	{
		public MintAttendeesComponent()
		{
		}

		protected override Type ViewModelType
		{
			get
			{
				return typeof(ViewModels.MintAttendeesViewModel);
			}
		}

	}
}
