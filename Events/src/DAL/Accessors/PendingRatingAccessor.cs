/*
 * Stores ratings that are waiting to be sent, through the repository factory. Every operation
 * opens its own transactional unit of work and repository and disposes both before returning. Only
 * Add, Delete and the table setup call Save; GetAll and Any just read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.DAL.Repository;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;

namespace Events.DAL.Accessors
{
	internal class PendingRatingAccessor : IPendingRatingAccessor
	{
		private readonly IRepositoryFactory _factory;

		private readonly Random _random = new Random();

		public PendingRatingAccessor(IRepositoryFactory factory)
		{
			_factory = factory;

			// Runs in the constructor, so building the accessor already opens a session and reads
			// the whole table.
			InitializeTable();
		}

		private void InitializeTable()
		{
			using (var context = _factory.NewUnitOfWork(createTransaction: true))
			{
				using (var repository = _factory.NewRepository<PendingRating>(context))
				{
					repository.All.ToList();

					context.Save();
				}
			}
		}

		List<PendingRating> IPendingRatingAccessor.GetAll()
		{
			using (var context = _factory.NewUnitOfWork(createTransaction: true))
			{
				using (var repository = _factory.NewRepository<PendingRating>(context))
				{
					return repository.All.ToList();
				}
			}
		}

		void IPendingRatingAccessor.Add(PendingRating entity)
		{
			using (var context = _factory.NewUnitOfWork(createTransaction: true))
			{
				using (var repository = _factory.NewRepository<PendingRating>(context))
				{
					// Upsert keyed by SessionId: a second rating for the same session replaces the
					// stored value. For example, adding rating 4 and then rating 2 for session 17
					// leaves one row for session 17 with rating 2.
					var exists = repository.All.FirstOrDefault(e => e.SessionId == entity.SessionId);

					if (exists != null)
					{
						exists.Rating = entity.Rating;
						repository.AddOrReplace(exists);
					}
					else
					{
						// A new row gets Random.Next as its id, which is never negative; rows that
						// already exist keep their id.
						entity.Id = _random.Next();
						repository.Add(entity);
					}

					context.Save();
				}
			}
		}

		bool IPendingRatingAccessor.Any()
		{
			using (var context = _factory.NewUnitOfWork(createTransaction: true))
			{
				using (var repository = _factory.NewRepository<PendingRating>(context))
				{
					return repository.All.Any();
				}
			}
		}

		void IPendingRatingAccessor.Delete(PendingRating entity)
		{
			using (var context = _factory.NewUnitOfWork(createTransaction: true))
			{
				using (var repository = _factory.NewRepository<PendingRating>(context))
				{
					repository.Delete(entity);
					context.Save();
				}
			}
		}
	}
}
