/*
 * Looks up one location map by id. It opens its own unit of work and a LocationMapEntity
 * repository for the query, though the accessor's base is typed on LocationEntity.
 */
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.IOC;

namespace Events.DAL.Accessors
{
	[Implementation( Scope = Scope.Prototype )]
	internal class LocationMapAccessor : GenericAbstractAccessor<LocationEntity>, ILocationMapAccessor
	{
		public LocationMapAccessor( IRepositoryFactory repositoryFactory )
			: base( repositoryFactory )
		{
		}

		public LocationMapEntity FindMap( int id )
		{
			using ( var unitOfWork = _repositoryFactory.NewUnitOfWork( true ) ) {
				// The nested usings dispose the repository before the unit of work it was built
				// on.
				using ( var repository = _repositoryFactory.NewRepository<LocationMapEntity>( unitOfWork ) ) {
					return repository.FindById( id );
				}
			}
		}
	}
}
