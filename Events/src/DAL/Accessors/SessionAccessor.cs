/*
 * Reads sessions from repositories and returns them with their related data attached: ordered
 * speakers, locations, track, ACL group ids and, for a full event, attachments. Each query method
 * opens a unit of work with NewUnitOfWork(false) and builds repositories on it. Most methods also
 * take a connection lock so they can read the whole ContactEntity table once. Link rows
 * (SessionToSpeakerRelation, SessionToLocationRelation, EventAcl) are matched to each session by
 * id in memory. All these resources are disposed when the method returns, so every related value
 * is copied onto the entities before then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.DAL.Repository;
using Events.Data.Domain;
using Events.Data.Domain.Entities;
using Events.Domain.Entities;
using Events.IOC;
using Events.Services;
using LocationEntity = Events.Domain.Entities.LocationEntity;

namespace Events.DAL.Accessors
{
    /// <summary>
    /// Keeps only its three injected dependencies, so each call builds and disposes its own unit of
    /// work, repositories and lock.
    /// </summary>
    [Implementation(Scope = Scope.Prototype)]
    public class SessionAccessor : ISessionsAccessor
    {
        private readonly IRepositoryFactory _repositoryFactory;
        /// <summary>
        /// Supplies the locked SQLite connection that the list and Find methods use to read every
        /// ContactEntity row directly.
        /// </summary>
        private readonly ISQLiteConnectionProvider _connectionProvider;
        /// <summary>
        /// Used only by AllSortedByLocalStartTime, to record a failure before it returns an empty
        /// list.
        /// </summary>
        private readonly Logging.ILogger _logger;

        public SessionAccessor(IRepositoryFactory repoositoryFactory, Logging.ILogger logger, ISQLiteConnectionProvider connectionProvider)
        {
            _repositoryFactory = repoositoryFactory;
            _logger = logger;
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// Returns every session with speakers, locations, track and Acl filled in. Link tables are
        /// scanned again for each session, so the work grows with the number of sessions times the
        /// number of link rows.
        /// </summary>
        public List<EventShortEntity> All()
        {
            using (var units = _repositoryFactory.NewUnitOfWork(false))
            using (var shortEvents = _repositoryFactory.NewRepository<EventShortEntity>(units))
            using (var shortEventToSpeakerRelations = _repositoryFactory.NewRepository<SessionToSpeakerRelation>(units))
            using (var shortEventToLocationRelationsRepository = _repositoryFactory.NewRepository<LocationEntity>(units))
            using (var shortEventToLocationMapRelationsRepository = _repositoryFactory.NewRepository<SessionToLocationRelation>(units))
            using (var connectionLock = _connectionProvider.CreateLock(App.Context))
            using (var trcakRepo = _repositoryFactory.NewRepository<TrackShortEntity>(units))
            using (var eventAclRepo = _repositoryFactory.NewRepository<EventAcl>(units))
            {
                // The loop below changes these entities in place, and this same list is returned.
                var sessions = shortEvents.AllList;
                // Contacts are loaded once, before the loop, so each session's speaker join works
                // on a list in memory instead of querying per session.
                var allSpeakers = connectionLock.Connection.Table<ContactEntity>().ToList();
                foreach (var entity in sessions)
                {
                    var session = entity;
                    // This is an inner join, so a speaker link whose SpeakerId has no matching
                    // contact is dropped. Speakers are sorted by SpeakerIndex. Example: links
                    // (index 2, contact A) and (index 0, contact B) give [B, A].
                    var speakers = (from s in shortEventToSpeakerRelations.All
                                    where s.SessionId == session.Id
                                    join c in allSpeakers on s.SpeakerId equals c.Id
                                    select new { SpeakerIndex = s.SpeakerIndex, Speaker = c })
                                    .OrderBy(x => x.SpeakerIndex)
                                    .Select(x => x.Speaker)
                                    .ToList();

                    // The link table is read into a list once, here. The where/select over that
                    // list stays deferred and runs again on each Contains call below.
                    var locationIds = from m in shortEventToLocationMapRelationsRepository.All.ToList()
                                      where m.SessionId == session.Id
                                      select m.LocationId;

                    // Keeps the LocationEntity rows whose Id appears among this session's link
                    // rows. A location linked twice still appears only once.
                    var locations = shortEventToLocationRelationsRepository.AllList.Where(e => locationIds.Contains(e.Id)).ToList();

                    // Matching rows are materialized first and then projected to their GroupId
                    // values. A session with no ACL rows gets an empty list.
                    var eventAcls = eventAclRepo.All
                        .Where(e => e.EventId == session.Id)
                        .ToList()
                        .Select(e => e.GroupId)
                        .ToList();

                    entity.SpeakersList = speakers;
                    entity.LocationList = locations;
                    entity.TrackShort = trcakRepo.FindById(entity.pTrackId);
                    // Wraps this session's group ids in an Acl so the entity carries its access
                    // groups.
                    entity.Acl = eventAcls != null ? new Data.Domain.Json.Acl(eventAcls) : Data.Domain.Json.Acl.Empty;
                }

                return sessions;
            }
        }

        /// <summary>
        /// Returns sessions at one location, with speakers, track and Acl filled in. LocationList
        /// is not assigned in this method.
        /// </summary>
        public List<EventShortEntity> AllForLocation(int location)
        {
            using (var units = _repositoryFactory.NewUnitOfWork(false))
            using (var shortEvents = _repositoryFactory.NewRepository<EventShortEntity>(units))
            using (var shortEventToSpeakerRelations = _repositoryFactory.NewRepository<SessionToSpeakerRelation>(units))
            using (var connectionLock = _connectionProvider.CreateLock(App.Context))
            using (var trcakRepo = _repositoryFactory.NewRepository<TrackShortEntity>(units))
            using (var eventAclRepo = _repositoryFactory.NewRepository<EventAcl>(units))
            {
                // Filters on the LocationList that each entity already carries as the repository
                // loads it. A session whose list has no entry with this id is left out.
                var sessions = shortEvents.All.Where(s => s.LocationList.Any(l => l.Id == location)).ToList();
                var allSpeakers = connectionLock.Connection.Table<ContactEntity>().ToList();
                foreach (var entity in sessions)
                {
                    var session = entity;
                    var speakers = (from s in shortEventToSpeakerRelations.All
                                    where s.SessionId == session.Id
                                    join c in allSpeakers on s.SpeakerId equals c.Id
                                    select new { SpeakerIndex = s.SpeakerIndex, Speaker = c })
                                    .OrderBy(x => x.SpeakerIndex)
                                    .Select(x => x.Speaker)
                                    .ToList();

                    var eventAcls = eventAclRepo.All
                        .Where(e => e.EventId == session.Id)
                        .ToList()
                        .Select(e => e.GroupId)
                        .ToList();
                    
                    
                    entity.SpeakersList = speakers;
                    entity.TrackShort = trcakRepo.FindById(entity.pTrackId);
                    entity.Acl = eventAcls != null ? new Data.Domain.Json.Acl(eventAcls) : Data.Domain.Json.Acl.Empty;
                }

                return sessions;
            }
        }

        /// <summary>
        /// Returns the sessions a speaker is linked to, with locations, track and Acl set. All
        /// related rows are fetched in batches first and then shared out per session. No contact
        /// lock is taken, and SpeakersList is left as loaded.
        /// </summary>
        public List<EventShortEntity> AllForSpeakerId(int speakerId)
        {
            using (var units = _repositoryFactory.NewUnitOfWork(false))
            using (var shortEvents = _repositoryFactory.NewRepository<EventShortEntity>(units))
            using (var shortEventToSpeakerRelations = _repositoryFactory.NewRepository<SessionToSpeakerRelation>(units))
            using (var trackRepo = _repositoryFactory.NewRepository<TrackShortEntity>(units))
            using (var locationRepo = _repositoryFactory.NewRepository<LocationEntity>(units))
            using (var locationRelationRepo = _repositoryFactory.NewRepository<SessionToLocationRelation>(units))
            using (var eventAclRepo = _repositoryFactory.NewRepository<EventAcl>(units))
            {
                // Example: speaker 7 linked to sessions 3 and 5 gives two link rows. Those rows
                // drive every query that follows.
                var sessionToSpeakers = shortEventToSpeakerRelations.All.Where(e => e.SpeakerId == speakerId).ToList();
                // A session linked to the speaker more than once is still returned only once,
                // because this filters sessions rather than joining.
                var sessions = shortEvents.All.Where(session => sessionToSpeakers.Any(sts => sts.SessionId == session.Id)).ToList();
                // Only location links belonging to the chosen sessions are kept, which narrows the
                // later location and per-session lookups.
                var sessionToLocations = locationRelationRepo.All.Where(stl => sessions.Any(session => stl.SessionId == session.Id)).ToList();
                var locations = locationRepo.All.Where(location => sessionToLocations.Any(stl => stl.LocationId == location.Id)).ToList();
                // Tracks are limited to those referenced by the chosen sessions, ready for the
                // per-session match below.
                var tracks = trackRepo.All.Where(track => sessions.Any(session => session.pTrackId == track.Id)).ToList();

                foreach (var session in sessions)
                {
                    var eventAcls = eventAclRepo.All
                        .Where(e => e.EventId == session.Id)
                        .ToList()
                        .Select(e => e.GroupId)
                        .ToList();
                    
                    // A location is assigned only when a link row ties it to this session.
                    // Locations linked only to the speaker's other sessions are excluded.
                    session.LocationList = locations.Where(location => sessionToLocations.Any(stl => stl.LocationId == location.Id && stl.SessionId == session.Id)).ToList();
                    // A session whose pTrackId is not among the loaded tracks gets a null
                    // TrackShort.
                    session.TrackShort = tracks.FirstOrDefault(track => session.pTrackId == track.Id);
                    session.Acl = eventAcls != null ? new Data.Domain.Json.Acl(eventAcls) : Data.Domain.Json.Acl.Empty;
                }

                return sessions;
            }
        }

        /// <summary>
        /// Returns a track's sessions with speakers, track and Acl filled in. Sessions styled
        /// Filler are enriched like the rest and then removed just before returning.
        /// </summary>
        public List<EventShortEntity> AllForTrackId(int trackId)
        {
            using (var units = _repositoryFactory.NewUnitOfWork(false))
            using (var shortEvents = _repositoryFactory.NewRepository<EventShortEntity>(units))
            using (var shortEventToSpeakerRelations = _repositoryFactory.NewRepository<SessionToSpeakerRelation>(units))
            using (var connectionLock = _connectionProvider.CreateLock(App.Context))
            using (var trcakRepo = _repositoryFactory.NewRepository<TrackShortEntity>(units))
            using (var eventAclRepo = _repositoryFactory.NewRepository<EventAcl>(units))
            {
                // Sessions are chosen by pTrackId, so every returned entity gets the same
                // TrackShort lookup below.
                var sessions = shortEvents.All.Where(e => e.pTrackId == trackId).ToList();
                var allSpeakers = connectionLock.Connection.Table<ContactEntity>().ToList();
                foreach (var entity in sessions)
                {
                    var session = entity;
                    var speakers = (from s in shortEventToSpeakerRelations.All where s.SessionId == session.Id
                                    join c in allSpeakers on s.SpeakerId equals c.Id
                                    select new { SpeakerIndex = s.SpeakerIndex, Speaker = c })
                                    .OrderBy(x => x.SpeakerIndex)
                                    .Select(x => x.Speaker)
                                    .ToList();

                    var eventAcls = eventAclRepo.All
                        .Where(e => e.EventId == session.Id)
                        .ToList()
                        .Select(e => e.GroupId)
                        .ToList();
                    
                    
                    entity.SpeakersList = speakers;
                    entity.TrackShort = trcakRepo.FindById(entity.pTrackId);
                    entity.Acl = eventAcls != null ? new Data.Domain.Json.Acl(eventAcls) : Data.Domain.Json.Acl.Empty;
                }

                //hide fillers
                sessions = sessions.Where(e => e.Style != SessionStyle.Filler).ToList();

                // The returned list is the filtered copy, so it can be shorter than the number of
                // sessions the loop processed.
                return sessions;
            }
        }

        /// <summary>
        /// Counts a track's sessions other than fillers. Example: five sessions on the track, two
        /// of them Filler, returns 3. Each session's TrackShort is still looked up before counting,
        /// but those entities are discarded.
        /// </summary>
        public int EventsCountForTrackId(int trackId)
        {
            using (var units = _repositoryFactory.NewUnitOfWork(false))
            using (var shortEvents = _repositoryFactory.NewRepository<EventShortEntity>(units))
            using (var trcakRepo = _repositoryFactory.NewRepository<TrackShortEntity>(units))
            {
                var sessions = shortEvents.All.Where(e => e.pTrackId == trackId).ToList();
                foreach (var entity in sessions)
                {
                    entity.TrackShort = trcakRepo.FindById(entity.pTrackId);
                }

                //hide fillers
                sessions = sessions.Where(e => e.Style != SessionStyle.Filler).ToList();

                return sessions.Count();
            }
        }

        /// <summary>
        /// Loads one full EventEntity with its track, ordered speakers, locations, attachments and
        /// Acl. Returns null when no event has this id.
        /// </summary>
        public EventEntity Find(int id)
        {
            using (var units = _repositoryFactory.NewUnitOfWork(false))
            using (var shortEvents = _repositoryFactory.NewRepository<EventEntity>(units))
            using (var shortEventToSpeakerRelations = _repositoryFactory.NewRepository<SessionToSpeakerRelation>(units))
            using (var shortEventToLocationRelationsRepository = _repositoryFactory.NewRepository<LocationEntity>(units))
            using (var shortEventToLocationMapRelationsRepository = _repositoryFactory.NewRepository<SessionToLocationRelation>(units))
            using (var connectionLock = _connectionProvider.CreateLock(App.Context))
            using (var trcakRepo = _repositoryFactory.NewRepository<TrackShortEntity>(units))
            using (var attachmentRepo = _repositoryFactory.NewRepository<AttachmentEntity>(units))
            using (var eventAclRepo = _repositoryFactory.NewRepository<EventAcl>(units))
            {
                // When the event is missing, this returns before contacts or any link table are
                // read. The using blocks still dispose the lock and repositories.
                var entity = shortEvents.FindById(id);
                if (entity == null)
                {
                    return null;
                }

                // Every contact is read even though only this one event's speakers are needed,
                // because the join below runs in memory.
                var allSpeakers = connectionLock.Connection.Table<ContactEntity>().ToList();

                var session = entity;
                var speakers = (from s in shortEventToSpeakerRelations.All
                                where s.SessionId == session.Id
                                join c in allSpeakers on s.SpeakerId equals c.Id
                                select new { SpeakerIndex = s.SpeakerIndex, Speaker = c })
                                .OrderBy(x => x.SpeakerIndex)
                                .Select(x => x.Speaker)
                                .ToList();


                // The same lazy query as in All. The link list is read once, and the filter runs
                // again on each Contains call.
                var locationIds = from m in shortEventToLocationMapRelationsRepository.All.ToList()
                                  where m.SessionId == session.Id
                                  select m.LocationId;

                var locations = shortEventToLocationRelationsRepository.AllList.Where(e => locationIds.Contains(e.Id)).ToList();

                var eventAcls = eventAclRepo.All
                    .Where(e => e.EventId == session.Id)
                    .ToList()
                    .Select(e => e.GroupId)
                    .ToList();
                
                    
                entity.TrackShort = trcakRepo.FindById(entity.pTrackId);
                entity.SpeakersList = speakers;
                entity.LocationList = locations;
                // Every attachment row is loaded and then filtered in memory by SessionId, using
                // the id argument rather than the loaded entity's Id.
                entity.Attachments = attachmentRepo.AllList.Where(x => x.SessionId == id).ToList();
                entity.Acl = eventAcls != null ? new Data.Domain.Json.Acl(eventAcls) : Data.Domain.Json.Acl.Empty;

                return entity;
            }
        }

        /// <summary>
        /// Delegates by Id, so the result is a freshly loaded EventEntity, not the argument
        /// upgraded. A null argument throws before any lookup.
        /// </summary>
        public EventEntity Find(EventShortEntity shortEntity)
        {
            return Find(shortEntity.Id);
        }

        /// <summary>
        /// Opens a unit of work just to test whether FindById returns a row. No related data is
        /// loaded.
        /// </summary>
        public bool CheckExists(int eventId)
        {
            using (var units = _repositoryFactory.NewUnitOfWork(false))
            using (var eventAccessor = _repositoryFactory.NewRepository<EventEntity>(units))
            {
                return eventAccessor.FindById(eventId) != null;
            }
        }

        /// <summary>
        /// Returns all sessions ordered by StartTimeUtc, ascending, with speaker ids, speakers,
        /// locations, track and Acl. Any exception is logged and an empty list is returned, so
        /// callers see a failure the same way as having no sessions.
        /// </summary>
        public List<EventShortEntity> AllSortedByLocalStartTime()
        {
            using (var units = _repositoryFactory.NewUnitOfWork(false))
            using (var shortEvents = _repositoryFactory.NewRepository<EventShortEntity>(units))
            using (var shortEventToSpeakerRelations = _repositoryFactory.NewRepository<SessionToSpeakerRelation>(units))
            using (var shortEventToLocationRelationsRepository = _repositoryFactory.NewRepository<LocationEntity>(units))
            using (var connectionLock = _connectionProvider.CreateLock(App.Context))
            using (var shortEventToLocationMapRelationsRepository = _repositoryFactory.NewRepository<SessionToLocationRelation>(units))
            using (var trackRepo = _repositoryFactory.NewRepository<TrackShortEntity>(units))
            using (var eventAclRepo = _repositoryFactory.NewRepository<EventAcl>(units))
            {
                // The try covers only the query and enrichment. Exceptions thrown while creating
                // or disposing the repositories and lock are not caught here.
                try
                {
                    // Ordering happens before the loop. Enrichment does not change StartTimeUtc,
                    // so the returned order holds.
                    var sessions = shortEvents.All.OrderBy(e => e.StartTimeUtc).ToList(); 
                    var allSpeakers = connectionLock.Connection.Table<ContactEntity>().ToList();
                    foreach (var entity in sessions)
                    {
                        var session = entity;
                        var speakers = (from s in shortEventToSpeakerRelations.All
                                        where s.SessionId == session.Id
                                        join c in allSpeakers on s.SpeakerId equals c.Id
                                        select new { SpeakerIndex = s.SpeakerIndex, Speaker = c })
                                        .OrderBy(x => x.SpeakerIndex)
                                        .Select(x => x.Speaker)
                                        .ToList();

                        var locationIds = from m in shortEventToLocationMapRelationsRepository.All.ToList()
                                          where m.SessionId == session.Id
                                          select m.LocationId;

                        // Left lazy here. The new List at the assignment below materializes it
                        // while the repositories are still open.
                        var locations = shortEventToLocationRelationsRepository.AllList.Where(e => locationIds.Contains(e.Id));

                        var eventAcls = eventAclRepo.All
                            .Where(e => e.EventId == session.Id)
                            .ToList()
                            .Select(e => e.GroupId)
                            .ToList();

                        // SpeakersId mirrors SpeakersList and keeps the same SpeakerIndex order.
                        // Example: speakers [B, A] give [B.Id, A.Id].
                        entity.SpeakersId = speakers.Select(s => s.Id).ToList();
                        entity.SpeakersList = speakers;
                        // Copying into a new list runs the deferred location query now, before the
                        // using blocks dispose its source repository.
                        entity.LocationList = new List<LocationEntity>(locations);
                        entity.TrackShort = trackRepo.FindById(entity.pTrackId);
                        entity.Acl = eventAcls != null ? new Data.Domain.Json.Acl(eventAcls) : Data.Domain.Json.Acl.Empty;
                    }

                    return sessions;
                }
                catch (Exception e)
                {
                    // Only the stack trace is logged after the prefix, not the exception message
                    // or type.
                    _logger.Error("e: " + e.StackTrace);
                }

                // Reached only through the catch, because the try block returns on success.
                return new List<EventShortEntity>();
            }
        }
    }
}
