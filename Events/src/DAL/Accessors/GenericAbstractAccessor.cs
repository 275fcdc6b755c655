using System;
using Events.Domain.Entities;
using Events.DAL.Repository;
using Events.IOC;

namespace Events.DAL.Accessors
{
	/// <summary>
	/// Generic абстрактный accessor, предназначен для организации работы с сессией.
	/// По возможности всегда используем методы данного класса для организации работы с сессией.
	/// </summary>
	internal abstract class GenericAbstractAccessor<T> where T : Entity, new ()
	{
		protected readonly IRepositoryFactory _repositoryFactory;

		protected GenericAbstractAccessor(IRepositoryFactory repositoryFactory)
		{
			this._repositoryFactory = repositoryFactory;
		}

		/// <summary>
		/// Every call gets a fresh unit of work and repository, both disposed on return; the result
		/// must be fully materialised (for example with ToList) before leaving the scope.
		/// </summary>
		protected E InvokeInSessionScope<E>(Func<IRepository<T>, E> scopeAction)
		{
			using (var context = _repositoryFactory.NewUnitOfWork(createTransaction: true))
			{
				using (var repository = _repositoryFactory.NewRepository<T>(context))
				{
					return scopeAction.Invoke(repository);
				}
			}
		}

		protected void InvokeInSessionScope(Action<IRepository<T>> scopeAction)
		{
			using (var context = _repositoryFactory.NewUnitOfWork(createTransaction: true))
			{
				using (var repository = _repositoryFactory.NewRepository<T>(context))
				{
					scopeAction.Invoke(repository);
				}
			}
		}
	}
}
