using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL.Accessors.Interface
{
    /// <summary>
    /// Ratings waiting to be sent to the server.
    /// </summary>
    public interface IPendingRatingAccessor
    {
        List<PendingRating> GetAll();

        bool Any();

        void Add(PendingRating entity);

        void Delete(PendingRating entity);
    }
}
