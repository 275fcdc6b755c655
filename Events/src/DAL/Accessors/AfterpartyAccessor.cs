/*
 * Gives read access to stored gallery item entities by passing a repository lambda to the
 * inherited InvokeInSessionScope helper.
 */
using System.Collections.Generic;
using Events.DAL.Repository;
using Events.Domain;
using Events.IOC;

namespace Events.DAL.Accessors
{
	[Implementation(Scope = Scope.Prototype)]
	internal sealed class AfterpartyAccessor : GenericAbstractAccessor<GalleryItemEntity>, IAfterpartyAccessor
	{
		public AfterpartyAccessor(IRepositoryFactory repositoryFactory) : base(repositoryFactory)
		{
			// Intentionally empty.
		}


		public List<GalleryItemEntity> All()
		{
			// Returns the repository's AllList with no filtering.
			return InvokeInSessionScope(rep => rep.AllList);
		}
	}
}
