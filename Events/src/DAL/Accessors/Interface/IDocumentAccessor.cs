/*
 * Finds one document entity by id, or returns all of them.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL.Accessors.Interface
{
    public interface IDocumentAccessor
    {
        DocumentEntity Find(int id);

        List<DocumentEntity> All();
    }
}
