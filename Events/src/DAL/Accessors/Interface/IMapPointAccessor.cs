/*
 * Lists map point entities; Initialize is a separate setup call.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL.Accessors.Interface
{
    public interface IMapPointAccessor
    {
        List<MapPointEntity> GetAll();

        void Initialize();
    }
}
