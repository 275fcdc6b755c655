/*
 * Reads tracks and the locations and speakers linked to them. Every method opens its own unit of
 * work with NewUnitOfWork(true), builds the repositories it needs on that one session, and returns
 * its results only after the nested using blocks close. The list methods sort tracks by Name. They
 * then fill LocationList, and for full tracks SpeakersList, by matching ids from a relation table
 * against the complete location or contact list. The repository factory set by the constructors is
 * the only state kept between calls.
 */
using System.Linq;
using System.Collections.Generic;
using Events.Domain.Entities;
using Events.DAL.Repository;
using Events.IOC;
using MvvmCross.Platform;

namespace Events.DAL.Accessors
{
    [Implementation(Scope = Scope.Prototype)]
    sealed class TrackAccessor : ITrackAccessor
    {
        /// <summary>
        /// Every query builds its session and repositories through this factory, so the accessor
        /// holds nothing else between calls.
        /// </summary>
        private readonly Repository.IRepositoryFactory _repositoryFactory;

        /// <summary>
        /// There is no null check, so a null factory only fails, with a NullReferenceException, on
        /// the first query or in the parameterless constructor's body.
        /// </summary>
        public TrackAccessor(Repository.IRepositoryFactory repositoryfactory)
        {
            _repositoryFactory = repositoryfactory;
        }

        /// <summary>
        /// This constructor resolves _repositoryFactory from the container before the
        /// using statement runs.
        /// </summary>
        public TrackAccessor() : this(Mvx.Resolve<Repository.IRepositoryFactory>())
        {
            // Construction touches the store once: a session and a TrackEntity repository are
            // opened, Save is called, and the using blocks dispose the repository before the
            // session.
            using (var session = _repositoryFactory.NewUnitOfWork(true))
            using (var repository = _repositoryFactory.NewRepository<TrackEntity>(session))
            {
                session.Save();
            }
        }

        #region ITrackAccessor implementation

        public TrackShortEntity FindShortWithId(int id)
        {
            using (var session = _repositoryFactory.NewUnitOfWork(true))
            {
                using (var todoRepository = _repositoryFactory.NewRepository<TrackShortEntity>(session))
                {
                    // The return happens inside both using blocks, so the value is taken before
                    // the repository and then the session are disposed; whatever FindById yields
                    // for an unknown id reaches the caller unchanged.
                    var entity = todoRepository.FindById(id);
                    return entity;
                }
            }
        }

        /// <summary>
        /// Unlike AllFull, this method does not set LocationList or SpeakersList itself, so those
        /// hold whatever the repository gives back.
        /// </summary>
        public TrackEntity FindWithId(int id)
        {
            using (var session = _repositoryFactory.NewUnitOfWork(true))
            {
                using (var todoRepository = _repositoryFactory.NewRepository<TrackEntity>(session))
                {
                    var entity = todoRepository.FindById(id);
                    return entity;
                }
            }
        }

        /// <summary>
        /// Tracks are sorted by name, then each one gets its locations through the
        /// track-to-location relation table.
        /// </summary>
        public List<TrackShortEntity> All()
        {
            using (var session = _repositoryFactory.NewUnitOfWork(true))
            {
                using (var locationToTrackRepository = _repositoryFactory.NewRepository<TrackToLocationRelation>(session))
                {
                    using (var locationRepository = _repositoryFactory.NewRepository<LocationEntity>(session))
                    {
                        using (var repository = _repositoryFactory.NewRepository<TrackShortEntity>(session))
                        {
                            // ToList materialises the sorted tracks so LocationList can be set on
                            // these same instances, which are then returned.
                            var tracks = repository.All.OrderBy(track => track.Name).ToList();

                            foreach (var track in tracks)
                            {
                                // The relation table is read again for every track, so cost grows
                                // with tracks times relations.
                                var locationIds = locationToTrackRepository.All.Where(e => e.TrackId == track.Id).ToList().Select(r => r.LocationId);
                                // Contains runs against the deferred locationIds sequence, so the
                                // relation list is projected again for each location tested.
                                var locations = locationRepository.AllList.Where(e => locationIds.Contains(e.Id));
                                // Copying into a new List runs the deferred query while the
                                // repositories are still open. For example, relations (track 1,
                                // location 5), (track 1, location 7) and (track 2, location 5)
                                // give track 1 locations 5 and 7, in AllList order rather than
                                // relation order. A location id repeated in the relation still
                                // appears once, because the filter walks AllList.
                                track.LocationList = new List<LocationEntity>(locations);
                            }

                            return tracks;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like All, but also fills SpeakersList through the track-to-speaker relation, all within
        /// one session.
        /// </summary>
        public List<TrackEntity> AllFull()
        {
            using (var session = _repositoryFactory.NewUnitOfWork(true))
            {
                using (var locationToTrackRepository = _repositoryFactory.NewRepository<TrackToLocationRelation>(session))
                {
                    using (var locationRepository = _repositoryFactory.NewRepository<LocationEntity>(session))
                    {
                        using (var contactRepository = _repositoryFactory.NewRepository<ContactEntity>(session))
                        {
                            using (var speakerToTrackRepository = _repositoryFactory.NewRepository<TrackToSpeakerRelation>(session))
                            {
                                using (var repository = _repositoryFactory.NewRepository<TrackEntity>(session))
                                {
                                    // Full TrackEntity rows are read here, in the same Name order
                                    // as All, so both lists sort tracks alike.
                                    var tracks = repository.All.OrderBy(track => track.Name).ToList();

                                    foreach (var track in tracks)
                                    {
                                        var locationIds = locationToTrackRepository.All.Where(e => e.TrackId == track.Id).ToList().Select(
                                        r => r.LocationId);
                                        var locations = locationRepository.AllList.Where(e => locationIds.Contains(e.Id));
                                        track.LocationList = new List<LocationEntity>(locations);

                                        var speakersIDs = speakerToTrackRepository.All.Where(e => e.TrackId == track.Id).ToList().Select(
                                        r => r.SpeakerId);
                                        // Speakers are looked up among ContactEntity rows by the
                                        // SpeakerId values from the relation table.
                                        var speakers = contactRepository.AllList.Where(e => speakersIDs.Contains(e.Id));
                                        // A relation SpeakerId with no matching contact is dropped
                                        // silently, and a track with no speaker relations gets an
                                        // empty SpeakersList, not null.
                                        track.SpeakersList = new List<ContactEntity>(speakers);
                                    }
                                    return tracks;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Keeps only tracks with at least one event; the sessions accessor is resolved and queried
        /// once per track.
        /// </summary>
        public List<TrackShortEntity> AllWithReports()
        {
            using (var session = _repositoryFactory.NewUnitOfWork(true))
            {
                using (var repository = _repositoryFactory.NewRepository<TrackShortEntity>(session))
                {
                    // The count call runs while this session is still open. Filtering comes before
                    // ordering, so only tracks with a positive count are sorted and returned.
                    return repository.All.Where(e => Mvx.Resolve<ISessionsAccessor>().EventsCountForTrackId(e.Id) > 0).OrderBy(track => track.Name).ToList(); ;
                }
            }
        }

        /// <summary>
        /// Hosts come from the track-to-speaker relation only; eventsRepository is opened but not
        /// read.
        /// </summary>
        public List<ContactEntity> HostsForTrackWithId(int id)
        {
            using (var session = _repositoryFactory.NewUnitOfWork(true))
            {
                using (var eventsRepository = _repositoryFactory.NewRepository<EventShortEntity>(session))
                {
                    using (var contactRepository = _repositoryFactory.NewRepository<ContactEntity>(session))
                    {
                        using (var speakerToTrackRepository = _repositoryFactory.NewRepository<TrackToSpeakerRelation>(session))
                        {
                            var speakersIDs = speakerToTrackRepository.All.Where(t => t.TrackId == id).ToList().Select(
                                r => r.SpeakerId);
                            var speakers = contactRepository.AllList.Where(e => speakersIDs.Contains(e.Id));

                            // Hosts keep AllList order, and an id with no relations gives an empty
                            // list rather than null.
                            return new List<ContactEntity>(speakers);
                        }
                    }
                }
            }
        }
    }
}
