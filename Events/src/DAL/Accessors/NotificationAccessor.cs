/*
 * Gives read access to notification entities, all or one by id, with each call passing a
 * repository lambda to the inherited InvokeInSessionScope helper.
 */
using System.Collections.Generic;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.IOC;

namespace Events.DAL.Accessors
{
	[Implementation(Scope = Scope.Prototype)]
	internal sealed class NotificationAccessor : GenericAbstractAccessor<NotificationEntity>, INotificationAccessor
	{
		public NotificationAccessor(IRepositoryFactory repositoryFactory) : base(repositoryFactory)
		{
		}

		public List<NotificationEntity> All()
		{
			return InvokeInSessionScope(rep => rep.AllList);
		}


		public NotificationEntity Find(int id)
		{
			// Delegates the lookup to the repository's FindById.
			return InvokeInSessionScope(rep => rep.FindById(id));
		}
	}
}
