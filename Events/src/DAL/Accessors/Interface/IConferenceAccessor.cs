/*
 * Groups of operations over access codes, home page sections, descriptions and downloaded
 * conferences, with the recent and last opened lookups next to the call that updates the opening
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Events.Data.DTO;
using Events.Domain.Entities;

namespace Events.DAL.Accessors.Interface
{
    /// <summary>
    /// The global store of conferences: downloaded conferences, their descriptions, access codes
    /// and the home page sections.
    /// </summary>
    public interface IConferenceAccessor
    {
        /// <summary>
        /// Looks up a description by access code rather than by id.
        /// </summary>
        ConferenceDescriptionEntity GetDescriptionByCode(string code);

        void DeleteCode(string code);

        void InsertCode(ConferenceCodeEntity entity);

        List<ConferenceHomeSection> GetAllSections();

        void DeleteAllSections();

        void InsertSection(ConferenceHomeSection section);

        List<ConferenceDescriptionEntity> GetAllDescriptions();

        void DeleteDescription(ConferenceDescriptionEntity entity);

        /// <summary>
        /// Deletes every description that matches the predicate; the other overload deletes a
        /// single entity.
        /// </summary>
        void DeleteDescription(Expression<Func<ConferenceDescriptionEntity, bool>> predicate);

        void AddOrReplaceDescription(ConferenceDescriptionEntity description);

        ConferenceDescriptionEntity GetDescriptionById(int conferenceId);

        List<ConferenceEntity> GetAllDownloadedConferences();

        void DeleteConference(ConferenceEntity entity);

        /// <summary>
        /// Adds the conference or replaces the stored one.
        /// </summary>
        void AddOrReplaceConference(ConferenceEntity entity);

        /// <summary>
        /// Null when the conference is not downloaded.
        /// </summary>
        ConferenceEntity GetById(int conferenceId);

        /// <summary>
        /// Returns the ids as unsigned integers, while the other members take int ids.
        /// </summary>
        uint[] GetRecentConferencesIds();

        ConferenceEntity GetLastOpenedConference();

        /// <summary>
        /// Records the opening time of the given conference.
        /// </summary>
        void UpdateLastOpenedTime(int conferenceId);
    }
}
