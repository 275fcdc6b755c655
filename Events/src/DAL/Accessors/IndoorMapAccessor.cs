/*
 * Reads all stored indoor map entities, sorted by ascending Order, inside a session from the base
 * accessor.
 */
using System.Collections.Generic;
using System.Linq;
using Events.DAL.Accessors.Interface;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.IOC;


namespace Events.DAL.Accessors
{ 
	[Implementation(Scope = IOC.Scope.Prototype)]
internal sealed class IndoorMapAccessor : GenericAbstractAccessor<IndoorMapEntity>, IIndoorMapAccessor
    { 
	   
	public IndoorMapAccessor(IRepositoryFactory repositoryFactory)
            : base(repositoryFactory)
        {
	}

		List<IndoorMapEntity> IIndoorMapAccessor.GetAll()
        {
			// ToList runs inside the lambda, so the query finishes before the session scope ends.
			return InvokeInSessionScope(rep => rep.All.OrderBy(arg => arg.Order).ToList() );

        }
    }
}
