/*
 * Reads attachment records through the repository. Each query runs inside a session scope, and the
 * list queries return a materialized list sorted by Name.
 */
namespace Events.DAL.Accessors
{
    using Events.DAL.Accessors.Interface;
    using Events.DAL.Repository;
    using Events.Domain.Entities;
    using Events.IOC;
    using System.Collections.Generic;
    using System.Linq;

    [Implementation(Scope = Scope.Prototype)]
    internal sealed class AttachmentAccessor : GenericAbstractAccessor<AttachmentEntity>, IAttachmentAccessor
    {
        public AttachmentAccessor(IRepositoryFactory repositoryFactory)
            : base(repositoryFactory)
        {

        }

        List<AttachmentEntity> IAttachmentAccessor.All()
		{
            return InvokeInSessionScope(rep =>rep.All.OrderBy(arg => arg.Name).ToList());
		}

		AttachmentEntity IAttachmentAccessor.Find(int id)
		{
			return InvokeInSessionScope(rep => rep.FindById(id));
		}

        List<AttachmentEntity> IAttachmentAccessor.FindAllWithSession(BaseEventEntity entity)
        {
            // Matches attachments whose SessionId equals the given entity's Id. ToList runs inside
            // the lambda, so enumeration happens within the session scope.
            return InvokeInSessionScope(rep => rep.All.Where(arg => arg.SessionId == entity.Id).OrderBy(arg => arg.Name).ToList());
        }
    }
}
