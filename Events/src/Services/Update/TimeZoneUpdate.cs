/*
 * Turns the text of Timezone.txt into a TimeZoneInfo through the registered ITimeZoneSerializer.
 * It publishes the result by registering a TimeZoneUpdateTransport singleton in the Mvx container
 * as soon as the update is constructed. Apply writes nothing to the session and no resource loader
 * is supplied, so that registration is the update's whole effect.
 */
namespace Events.Services.Update
{
    #region usings

    using System;

    using MvvmCross.Platform;

    using DAL;
    using DAL.Repository;

    using PlatformBridge;

    using Services.Update.Transport;

    using Utils;

    #endregion

    [Update("Timezone.txt", false)]
    internal sealed class TimeZoneUpdate : IUpdate
    {
        #region fileds

        private readonly TimeZoneInfo _timeZone;
        #endregion
        #region constructors

        private TimeZoneUpdate(TimeZoneInfo timezone)
        {
            this._timeZone = timezone;

            // Runs inside the constructor, so the transport is registered even when
            // deserialization gave null and CanUpdate is false.
            Mvx.RegisterSingleton(new TimeZoneUpdateTransport(timezone));
        }

        #endregion
        #region methods

        [UpdateFromTxtFactoryMethod]
        public static TimeZoneUpdate CreateFromJsonString(string txt)
        {
            return new TimeZoneUpdate(Mvx.Resolve<ITimeZoneSerializer>().Deserialize(txt));
        }
        #endregion
        #region properties

        #region update properties

        public bool CanUpdate
        {
            get { return TimeZone != null; }
        }

        public TimeZoneInfo TimeZone
        {
            get { return this._timeZone; }
        }
        #endregion
        #endregion

        public void Apply(IUnitOfWork session)
        {
        }

        public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
        {
            return null;
        }
    }
}
