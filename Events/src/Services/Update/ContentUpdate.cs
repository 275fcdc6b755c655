/*
 * Turns the UpdatedContent JSON into database changes for the current conference. Apply gathers
 * the top-level sessions and those nested under tracks, and replaces the conference's speakers
 * directly in SQLite. It then merges locations with their maps, sessions, tracks and
 * advertisements through the IUnitOfWork session, and finally merges the link rows derived from
 * them. GetResourceLoader queues speaker and session images from the parsed content, and CanUpdate
 * only reports whether parsing produced content.
 */
using System.IO;
using Events.Conference;
using Events.Data.Domain;
using Events.Data.Domain.Entities;
using Events.Data.Domain.Json;
using Events.DAL.Merger;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.Logging;
using MvvmCross.Platform;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Events.Services.Update
{
    [Update("UpdatedContent.json", false)]
    internal sealed class ContentUpdate : IUpdate
    {
        private readonly ILogger _logger;
        private readonly UpdatedContent _content;

        private ContentUpdate(UpdatedContent content, ILogger logger)
        {
            _content = content;
            _logger = logger;
        }

        [UpdateFromTxtFactoryMethod]
        public static ContentUpdate FromJsonString(string json)
        {
            UpdatedContent content = UpdatedContent.FromString(json);
            return new ContentUpdate(content, LoggerFactory.Create<ContentUpdate>());
        }

        /// <summary>
        /// Merge new data to old database
        /// </summary>
        public void Apply(IUnitOfWork session)
        {
            _logger.Info("Apply");
            IMergerFactory mergerFactory = Mvx.Resolve<IMergerFactory>();

            IConference conference = Mvx.Resolve<IConferenceManager>().CurrentConference;

			// With no current conference nothing is written; the speaker rows below need its Id.
			if (conference == null)
            {
                return;
            }

            // The projection is lazy: pTrackId is stamped on each nested session only when
            // AddRange enumerates it, before any merge. A track with null Sessions adds nothing.
            IEnumerable<EventEntity> eventEntities = _content.Tracks.SelectMany(track =>
            {
                List<EventEntity> sessions = track.Sessions ?? new List<EventEntity>();

                foreach (EventEntity session in sessions)
                {
                    session.pTrackId = track.Id;
                }

                return sessions;
            });

            // When Sessions is not null this is the list held in _content, so AddRange also adds
            // the track sessions to it, and GetResourceLoader sees them after Apply.
            var sessionsToMerge = _content.Sessions ?? new List<EventEntity>();
            var advertimensents = _content.Advertisements ?? new List<Advertisement>();
            sessionsToMerge.AddRange(eventEntities);

            // Speakers with neither a first nor a last name are dropped. The rest get the current
            // conference Id, and the filtered list replaces _content.Speakers, which
            // GetResourceLoader also reads.
            _content.Speakers = _content.Speakers.Where(sp => sp.LastName != null || sp.FirstName != null)
                                        .Select(sp =>
                                        {
                                            sp.ConferenceId = conference.Id;
                                            return sp;
                                        })
                                        .ToList();
            // Speakers are replaced, not merged. Under the connection lock every contact row of
            // this conference is deleted and the filtered list is inserted in one transaction,
            // outside the session.
            using(SQLiteConnectionLock connWithLock = Mvx.Resolve<ISQLiteConnectionProvider>().CreateLock((EVContext)App.Context))
            {
                connWithLock.Connection.Table<ContactEntity>().Delete(sp => sp.ConferenceId == conference.Id);
                connWithLock.Connection.InsertAll(_content.Speakers, true);
            }
            ApplyLocationsUpdate(session, mergerFactory, _content.Locations);
            mergerFactory.NewMerger<EventEntity>().Merge(session, sessionsToMerge);
            mergerFactory.NewMerger<TrackEntity>().Merge(session, _content.Tracks);
            // Only advertisements whose EndTimeUtc is strictly after StartTimeUtc are merged, so
            // one with equal times is skipped. Their location and ACL rows below are still built
            // from the full list.
            mergerFactory.NewMerger<Advertisement>().Merge(session, advertimensents.Where(ad => ad.EndTimeUtc > ad.StartTimeUtc).ToList());

            var sessionToSpeakerRelations =
                sessionsToMerge.SelectMany(e =>
                {
                    // SpeakerIndex keeps the order of SpeakersId. For session 5 with SpeakersId
                    // [7, 3], this yields (5, 7, 0) and (5, 3, 1). A null SpeakersId yields no
                    // rows.
                    return e.SpeakersId != null ? e.SpeakersId.Select((speakerId, index) => new SessionToSpeakerRelation { SessionId = e.Id, SpeakerId = speakerId, SpeakerIndex = index }) : new List<SessionToSpeakerRelation>();
                }).ToList();

            // Session and advertisement locations share one relation type, and an advertisement's
            // Id is stored as SessionId. Null LocationIds yield no rows.
            var sessionToLocationRelations =
                sessionsToMerge.SelectMany(e => e.LocationIds != null ? e.LocationIds.Select(locationId => new SessionToLocationRelation { SessionId = e.Id, LocationId = locationId }) : new List<SessionToLocationRelation>()).ToList();
            //add  advertimensents to session locations
            sessionToLocationRelations.AddRange(
                advertimensents.SelectMany(adv => adv.LocationIds == null ? new List<SessionToLocationRelation>() :
                    adv.LocationIds.Select(l => new SessionToLocationRelation
                    {
                        SessionId = adv.Id,
                        LocationId = l
                    })));

            var attachments =
                sessionsToMerge.SelectMany(e => e.Attachments ?? new List<AttachmentEntity>()).ToList();

            var acls = GetAclsForEvents(sessionsToMerge).Concat(GetAclsForEvents(advertimensents));

            mergerFactory.NewMerger<SessionToSpeakerRelation>().Merge(session, sessionToSpeakerRelations);
            mergerFactory.NewMerger<SessionToLocationRelation>().Merge(session, sessionToLocationRelations);
            mergerFactory.NewMerger<AttachmentEntity>().Merge(session, attachments);
            mergerFactory.NewMerger<EventAcl>().Merge(session, acls);  

            // Null or empty Tracks give empty lists. Otherwise each track's LocationIds and Hosts
            // become link rows, with host Ids stored as SpeakerId.
            var trackLocationRelations =
                _content.Tracks != null && _content.Tracks.Any() ? _content.Tracks.SelectMany(e => e.LocationIds != null ? e.LocationIds.Select(locationId => new TrackToLocationRelation { TrackId = e.Id, LocationId = locationId }) : new List<TrackToLocationRelation>()).ToList() : new List<TrackToLocationRelation>();

            var trackSpeakerRelations =
                _content.Tracks != null && _content.Tracks.Any() ? _content.Tracks.SelectMany(e => e.Hosts != null ? e.Hosts.Select(hostId => new TrackToSpeakerRelation { TrackId = e.Id, SpeakerId = hostId }) : new List<TrackToSpeakerRelation>()).ToList() : new List<TrackToSpeakerRelation>();


            mergerFactory.NewMerger<TrackToLocationRelation>().Merge(session, trackLocationRelations);
            mergerFactory.NewMerger<TrackToSpeakerRelation>().Merge(session, trackSpeakerRelations);
        }

        public bool CanUpdate
        {
            get { return _content != null; }
        }

        /// <summary>
        /// Queues speaker thumbnails and images and session thumbnails and large images, none
        /// forced.
        /// </summary>
        public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
        {
            var resourceLoader = new ResourceLoader(context);

            resourceLoader.AddResourceTask(_content.Speakers.Select(s => s.Thumbnail), ResourceType.ThumbnailImage, false);
            resourceLoader.AddResourceTask(_content.Speakers.Select(s => s.Image), ResourceType.Image, false);
            resourceLoader.AddResourceTask(_content.Sessions.Select(s => s.ThumbnailFile),
                                           ResourceType.SessionThumbnailImage, false);
            resourceLoader.AddResourceTask(_content.Sessions.Select(s => s.ImageFile),
                                           ResourceType.SessionLargeImage, false);

            return resourceLoader;
        }

        private void ApplyLocationsUpdate(IUnitOfWork session, IMergerFactory mergerFactory, IEnumerable<Location> locations)
        {
            // Maps are keyed by Location object. A location without a Map maps to null but still
            // gets a LocationEntity.
            Dictionary<Location, LocationMapEntity> locationMapDictionary =
                locations.ToDictionary(x => x,
                    x => x.Map == null ? null : new LocationMapEntity() { ImagePath = x.Map.ImagePath });

            IEnumerable<LocationMapEntity> readonlyNotNullRows = locationMapDictionary.Values.Where(x => x != null);
            mergerFactory.NewMerger<LocationMapEntity>().Merge(session, readonlyNotNullRows);

            // This projection is lazy and runs inside the location merge, after the map merge.
            // MapId therefore reads each map entity's Id as that merge left it, and a location
            // with no map gets -1.
            IEnumerable<LocationEntity> locationsEnumerable =
                 locationMapDictionary.Keys.Select(x => new LocationEntity
                 {
                     Id = x.Id,
                     Name = x.Name,
                     Position = x.Position,
                     MapId = locationMapDictionary[x]?.Id ?? -1
                 });

            mergerFactory.NewMerger<LocationEntity>().Merge(session, locationsEnumerable);
        }

        private IEnumerable<EventAcl> GetAclsForEvents(IEnumerable<BaseEventEntity> sessions)
        {
            // A null Acl or null Permissions yields no rows for that event; otherwise there is one
            // EventAcl per group Id.
            return sessions.SelectMany(e => e.Acl?.Permissions?.Select(groupId => new EventAcl() { EventId = e.Id, GroupId = groupId }) ?? new List<EventAcl>()).ToList();
        }
    }
}
