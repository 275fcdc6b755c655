using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// Conference attendees: the local copy, and the server for the remote lookup.
    /// </summary>
    public interface IAttendeesAccessor
    {
        Task<IList<Attendee>> GetAllSortedAttendeesAsync(int conferenceId);

        Task<IList<Attendee>> GetAttendeesAsync(int conferenceId, Expression<Func<Attendee, bool>> predicate);

        Task<Attendee> FindAttendeeAsync(Expression<Func<Attendee, bool>> predicate);

        Task<Attendee> FindRemoteAttendeeAsync(Expression<Func<Attendee, bool>> predicate);
    }
}
