/*
 * Reads location entities: all or one by id through the inherited InvokeInSessionScope helper,
 * those attached to a given event entity, and those referenced by any session or track relation,
 * found with repositories sharing one unit of work opened without a transaction.
 */
using System.Collections.Generic;
using System.Linq;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.IOC;

namespace Events.DAL.Accessors
{
	[Implementation(Scope = Scope.Prototype)]
	internal sealed class LocationAccessor : GenericAbstractAccessor<LocationEntity>, ILocationAccessor
	{

		public LocationAccessor(IRepositoryFactory repositoryFactory) : base(repositoryFactory)
		{
		}


		public List<LocationEntity> All()
		{
			return InvokeInSessionScope(rep => rep.AllList);
		}


		/// <summary>
		/// Finds the entities for the given session.
		/// </summary>
		public List<LocationEntity> FindAllWithSession(BaseEventEntity entity)
		{
			using (IUnitOfWork unitOfWork = _repositoryFactory.NewUnitOfWork(createTransaction: false))
			using (IRepository<LocationEntity> repository = _repositoryFactory.NewRepository<LocationEntity>(unitOfWork))
			using (IRepository<SessionToLocationRelation> relationRepository = _repositoryFactory.NewRepository<SessionToLocationRelation>(unitOfWork))
			{
				// The result comes only from entity.LocationList; an empty list yields null, so
				// callers must check for null rather than for an empty list.
				if (entity.LocationList.Any())
				{
					return entity.LocationList;
				}

				return null;
			}
		}

		public IList<LocationEntity> GetAllUsedLocations()
		{
			using (IUnitOfWork unitOfWork = _repositoryFactory.NewUnitOfWork(createTransaction: false))
			using (IRepository<LocationEntity> repository = _repositoryFactory.NewRepository<LocationEntity>(unitOfWork))
			using (IRepository<SessionToLocationRelation> sessionToLocationRepository = _repositoryFactory.NewRepository<SessionToLocationRelation>(unitOfWork))
			using (IRepository<TrackToLocationRelation> trackToLocationRepository = _repositoryFactory.NewRepository<TrackToLocationRelation>(unitOfWork))
			{
				// Each relation table contributes its distinct location ids; e.g. sessions {1, 2}
				// and tracks {2, 5} union to {1, 2, 5}.
				var locationsSessions = sessionToLocationRepository.All.Select(e => e.LocationId).Distinct();
				var locationsTrack = trackToLocationRepository.All.Select(t => t.LocationId).Distinct();

				// Joining on Id keeps only locations that have a relation, and ToList runs the
				// query before the using blocks dispose the repositories.
				return (from location in repository.All
						join inner in locationsSessions.Union(locationsTrack).Distinct() on location.Id equals inner
						select location).ToList();
			}
		}


		public LocationEntity GetById(int id)
		{
			return InvokeInSessionScope(rep => rep.FindById(id));
		}
	}
}
