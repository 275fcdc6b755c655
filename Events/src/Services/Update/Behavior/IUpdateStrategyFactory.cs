/*
 * Builds one IUpdateBehavior per kind of conference content, each from a ConferenceContext and a
 * locale. Nine of the eleven also take a base update Uri; GetAttendeesUpdate and GetUserInfoUpdate
 * are given no update address.
 */
using System;
using Events.Services.Update;

namespace Events.Services.Update.Behavior {
    /// <summary>
    /// Factory for getting loaders for different versions of a conference
    /// </summary>
    public interface IUpdateStrategyFactory
    {
        /// <summary>
        /// Each returned behavior reports ShouldUpdate and Mandatory, loads with LoadUpdateAsync
        /// and applies with ApplyUpdate; IConferenceContentLoader.LoadAsync takes a sequence of
        /// them, so results of several calls here can load together.
        /// </summary>
        IUpdateBehavior GetPersistantUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetSettingsUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetNotificationsUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetLocationsUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetIndoorMapUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetAboutUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetConferenceInfoUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetAttendeesUpdate(ConferenceContext context, string locale);
        IUpdateBehavior GetTimeZoneUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetMeetingsUpdate(ConferenceContext context, Uri baseUpdateUri, string locale);
        IUpdateBehavior GetUserInfoUpdate(ConferenceContext context, string locale);
    }
}
