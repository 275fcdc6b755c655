using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// The conference's scheduled notifications.
    /// </summary>
    public interface INotificationAccessor
    {
        List<NotificationEntity> All();

        NotificationEntity Find(int id);
    }
}
