/*
 * One update that says whether it can apply, applies into a unit of work, and gives a resource
 * loader.
 */
using Events.DAL.Repository;

namespace Events.Services.Update
{
    public interface IUpdate
    {
        bool CanUpdate { get; }
        void Apply(IUnitOfWork session);
        ResourceLoader GetResourceLoader(ConferenceContext context, System.Uri baseUpdateUri);
    }

}
