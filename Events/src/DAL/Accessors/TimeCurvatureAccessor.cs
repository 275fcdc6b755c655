/*
 * Lists every time curvature entity through a repository that the generic base accessor opens
 * inside a session scope.
 */
using Events.Domain.Entities;
using System.Collections.Generic;
using Events.IOC;

namespace Events.DAL.Accessors
{
    [Implementation(Scope = Scope.Prototype)]
    sealed class TimeCurvatureAccessor : GenericAbstractAccessor<TimeCurvatureEntity>, ITimeCurvatureAccessor
    {
        public TimeCurvatureAccessor(Repository.IRepositoryFactory repositoryFactory)
            : base(repositoryFactory)
        {
        }

        #region ITimeCurvatureAccessor implementation

        public List<TimeCurvatureEntity> All()
        {
            // AllList is read inside that scope, with no filtering or ordering.
            return InvokeInSessionScope(rep => rep.AllList);
        }

        #endregion
    }
}
