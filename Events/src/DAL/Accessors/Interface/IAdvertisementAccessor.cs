/*
 * Returns every stored advertisement as one list.
 */
using System.Collections.Generic;
using Events.Data.Domain.Entities;

namespace Events.DAL.Accessors.Interface
{
    public interface IAdvertisementAccessor
    {
        List<Advertisement> All();
    }
}
