/*
 * Registers the "FavoriteAttendees" component; its only behavior is naming
 * FavoriteAttendeesListViewModel as the view model to show.
 */
using System;

namespace Events.Components.Impl
{
	[Component("FavoriteAttendees")]
	public sealed class FavoriteAttendeesComponent : GenericXmlComponent
	{
		public FavoriteAttendeesComponent()
		{
		}

		protected override Type ViewModelType
		{
			get
			{
				return typeof(ViewModels.FavoriteAttendeesListViewModel);
			}
		}
	}
}
