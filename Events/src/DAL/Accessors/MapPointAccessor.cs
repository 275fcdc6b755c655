/*
 * Reads map points through the shared session-scope helper of the base accessor, so each call runs
 * inside its own transactional unit of work with a repository for MapPointEntity.
 */
using System.Collections.Generic;
using System.Linq;
using Events.Domain.Entities;
using Events.DAL.Repository;
using Events.DAL.Accessors.Interface;
using Events.IOC;

namespace Events.DAL.Accessors
{
	[Implementation(Scope = Scope.Prototype)]
	internal sealed class MapPointAccessor : GenericAbstractAccessor<MapPointEntity>, IMapPointAccessor
	{
		public MapPointAccessor(IRepositoryFactory repositoryFactory) : base(repositoryFactory)
		{
		}

		List<MapPointEntity> IMapPointAccessor.GetAll()
		{
			// ToList runs inside the scope so the rows are loaded before the unit of work and
			// repository are disposed.
			return InvokeInSessionScope(rep => rep.All.ToList());
		}

		void IMapPointAccessor.Initialize()
		{
			// The AllList value is discarded; the call only reads the table once inside a session.
			InvokeInSessionScope(rep => rep.AllList);
		}
	}
}
