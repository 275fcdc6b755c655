/*
 * Reads document entities through the generic base accessor, running each query inside the session
 * scope it provides; the list of all documents comes back sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using Events.DAL.Accessors.Interface;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.IOC;

namespace Events.DAL.Accessors
{
	[Implementation(Scope = Scope.Prototype)]
	internal sealed class DocumentAccessor:GenericAbstractAccessor<DocumentEntity>, IDocumentAccessor
	{
		public DocumentAccessor(IRepositoryFactory repositoryFactory) : base(repositoryFactory)
		{}

		List<DocumentEntity> IDocumentAccessor.All()
		{
			// The query is turned into a list inside the lambda, so the sorted rows are already
			// loaded when the scope returns.
			return InvokeInSessionScope(rep => rep.All.OrderBy(doc => doc.Name).ToList());
		}

		DocumentEntity IDocumentAccessor.Find(int id)
		{
			return InvokeInSessionScope(rep => rep.FindById(id));
		}
	}
}
