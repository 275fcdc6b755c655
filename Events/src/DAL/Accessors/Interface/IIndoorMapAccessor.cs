/*
 * Returns every indoor map entity in a single list.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL.Accessors.Interface
{
    public interface IIndoorMapAccessor
    {
        List<IndoorMapEntity> GetAll();
    }
}
