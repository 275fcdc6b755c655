/*
 * A singleton factory that builds one IUpdateBehavior strategy per kind of update, such as
 * conference data, settings, notifications, locations, indoor map, meetings, about, conference
 * info, attendees, time zone and user info. The attribute marks it as created lazily. Each method
 * first rejects a null context, then builds a new strategy object. Depending on what that
 * strategy's constructor takes, it passes along the shared update manager and notification center
 * held by this one instance. The methods are explicit interface implementations, so they can only
 * be called through an IUpdateStrategyFactory reference, never through the concrete class.
 */
using System;
using Events.Conference;
using Events.IOC;
using Events.PlatformBridge;
using Events.Services.Localization;
using Events.Services.Settings.Strategies;
using Events.Utils;

namespace Events.Services.Update.Behavior
{
    [Implementation(Lazy = true, Scope = Scope.Singleton)]
    public class UpdateStrategyFactory : IUpdateStrategyFactory
    {
        /// <summary>
        /// The services are injected once and kept for the singleton's lifetime, so every strategy
        /// built here shares the same update manager and notification center instances.
        /// </summary>
        public UpdateStrategyFactory(IUpdateManager updateManager,
            IPreferences preferencesProvider,
            NotificationCenter notificationsCenter,
            ICultureInfoProvider cultureProvider)
        {
            _updateManager = updateManager;
            _preferencesProvider = preferencesProvider;
            _notificationsCenter = notificationsCenter;
            _cultureProvider = cultureProvider;
        }

        IUpdateBehavior IUpdateStrategyFactory.GetPersistantUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            // The persistent conference strategy gets the update manager but no notification
            // center.
            return new PersistantConferenceUpdateStrategy(_updateManager, context, baseUpdateUri, locale);
        }

        IUpdateBehavior IUpdateStrategyFactory.GetSettingsUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new SettingsUpdateStrategy(_updateManager, context, baseUpdateUri, _notificationsCenter, locale);
        }

        IUpdateBehavior IUpdateStrategyFactory.GetNotificationsUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new NotificationsUpdateStrategy(_updateManager, context, baseUpdateUri, _notificationsCenter, locale);
        }

        IUpdateBehavior IUpdateStrategyFactory.GetLocationsUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new LocationsUpdateStrategy(_updateManager, context, baseUpdateUri, _notificationsCenter, locale);
        }

        IUpdateBehavior IUpdateStrategyFactory.GetIndoorMapUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new IndoorMapUpdateStrategy(_updateManager, context, baseUpdateUri, _notificationsCenter, locale);
        }

        IUpdateBehavior IUpdateStrategyFactory.GetMeetingsUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new MeetingsUpdateStrategy(_updateManager, context, baseUpdateUri, _notificationsCenter, locale);
        }

        IUpdateBehavior IUpdateStrategyFactory.GetAboutUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            // The about strategy gets only the context, URI and locale, with no update manager or
            // notification center.
            return new AboutUpdateStrategy(context, baseUpdateUri, locale);
        }

        IUpdateBehavior IUpdateStrategyFactory.GetConferenceInfoUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            // The argument order differs here: locale comes before the notification center, as it
            // also does for the time zone strategy.
            return new ConferenceInfoStrategy(_updateManager, context, baseUpdateUri, locale, _notificationsCenter);
        }

        /// <summary>
        /// Attendees and user info take no base update URI, so their strategies are built from the
        /// context and locale alone.
        /// </summary>
        IUpdateBehavior IUpdateStrategyFactory.GetAttendeesUpdate(ConferenceContext context, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new AttendeesUpdateStrategy(context, locale);
        }

        IUpdateBehavior IUpdateStrategyFactory.GetTimeZoneUpdate(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            // This takes the shared CheckGetUpdate path. The lambda captures baseUpdateUri and
            // locale and only runs once the context has passed the null check.
            return CheckGetUpdate(context, c => new TimeZoneUpdateStrategy(_updateManager, c, baseUpdateUri, locale, _notificationsCenter));
        }

        IUpdateBehavior IUpdateStrategyFactory.GetUserInfoUpdate(ConferenceContext context, string locale)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new UserInfoUpdateStrategy(context, locale);
        }

        /// <summary>
        /// Does the same null check the other methods write inline, then calls the factory delegate
        /// with the validated context and returns whatever it builds.
        /// </summary>
        private IUpdateBehavior CheckGetUpdate(ConferenceContext context, Func<ConferenceContext, IUpdateBehavior> factory)
        {
            if (context == null) throw new ArgumentNullException("context");
            return factory(context);
        }

        /// <summary>
        /// Of these four dependencies, only the update manager and notification center are passed
        /// to the strategies created above.
        /// </summary>
        private readonly IUpdateManager _updateManager;
        private readonly IPreferences _preferencesProvider;
        private readonly NotificationCenter _notificationsCenter;
        private readonly ICultureInfoProvider _cultureProvider;
    }
}
