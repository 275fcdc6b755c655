/*
 * Finds one attachment by id, lists all of them, or lists those linked to one event entity.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL.Accessors.Interface
{
    public interface IAttachmentAccessor
    {
        AttachmentEntity Find(int id);

        List<AttachmentEntity> All();

        List<AttachmentEntity> FindAllWithSession(BaseEventEntity entity);
    }
}
