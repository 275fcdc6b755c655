/*
 * Returns every stored time curvature entity in a single list.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL.Accessors
{
    public interface ITimeCurvatureAccessor
    {
        List<TimeCurvatureEntity> All();
    }
}
