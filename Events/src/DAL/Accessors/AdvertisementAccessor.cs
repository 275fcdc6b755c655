/*
 * Loads advertisements and attaches to each its locations and its access-control group ids, all
 * within one unit of work that the repositories share.
 */
using System.Collections.Generic;
using Events.Data.Domain.Entities;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.IOC;
using System.Linq;

namespace Events.DAL.Accessors
{
    [Implementation(Scope = Scope.Prototype)]
    public sealed class AdvertisementAccessor : Interface.IAdvertisementAccessor
    {
        private readonly IRepositoryFactory _repositoryFactory;

        public AdvertisementAccessor(IRepositoryFactory repositoryFactory)
        {
            _repositoryFactory = repositoryFactory;
        }

        public List<Advertisement> All()
        {
            using (var con = _repositoryFactory.NewUnitOfWork(false))
                return Fetch(con, _ => true).ToList();
        }

        private IEnumerable<Advertisement> Fetch(IUnitOfWork con, System.Predicate<Advertisement> filter)
        {
            using (var advertisementRepository = _repositoryFactory.NewRepository<Advertisement>(con))
            using (var locationRep = _repositoryFactory.NewRepository<LocationEntity>(con))
            using (var adToLocRelRepository = _repositoryFactory.NewRepository<SessionToLocationRelation>(con))
            using (var aclRepository = _repositoryFactory.NewRepository<EventAcl>(con))
            {

                // Locations and permissions are read in full once up front, so each advertisement
                // is matched against in-memory lists instead of querying per item.
                var allLocations = locationRep.AllList;
                var allPermissions = aclRepository.AllList;

                // Advertisements are joined to SessionToLocationRelation rows by matching their id
                // against SessionId, and one with no rows gets an empty location list. The
                // entities are modified in place. The trailing ToList runs the query while the
                // repositories are still open, before they are disposed.
                return
                    advertisementRepository
                        .All.Where(ad => filter.Invoke(ad))
                        .GroupJoin(
                            adToLocRelRepository.All,
                            ad => ad.Id,
                            rel => rel.SessionId,
                            (ad, rels) =>
                            {
                                // Find yields null when no location has the relation's LocationId,
                                // so such a relation leaves a null entry in the list.
                                ad.LocationList = rels.Select(rel => allLocations.Find(l => l.Id == rel.LocationId)).ToList();
                                ad.Acl = new Data.Domain.Json.Acl(allPermissions
                                    .Where(a => a.EventId == ad.Id)
                                    .Select(a => a.GroupId)
                                    .ToList());
                                return ad;
                            }).ToList();
            }
        }
    }
}
