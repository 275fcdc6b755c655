using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// The contact details a user shares.
    /// </summary>
    public interface IUserContactInfoAccessor
    {
        IList<UserContactInfoRecord> GetContactInfo(int userId);

        void SaveContactInfo(int userId, IList<UserContactInfoRecord> contactInfoList);
    }
}
