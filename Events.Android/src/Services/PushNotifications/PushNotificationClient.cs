/*
 * Binds the static PushSharp PushClient calls to a single Android Context. It exposes the device's
 * registration id and registration state, and registers or unregisters the device using the sender
 * ids held by PushHandlerBroadcastReceiver. InstallationIsValid runs the manifest and device
 * checks and reports them as one boolean, logging each failure.
 */
namespace Events.Android.Services.PushNotifications
{
    using System;

    using global::Android.App;
    using global::Android.Content;

    using Events.Logging;

    using PushSharp.Client;

    internal sealed class PushNotificationClient
    {
        private readonly Context _context;

        private readonly ILogger _logger = Logging.LoggerFactory.Create<PushNotificationClient>();

        public PushNotificationClient(Context context)
        {
            _context = context;
        }

        /// <summary>
        /// Queried from PushClient on every read, not cached.
        /// </summary>
        public string RegistrationId
        {
            get
            {
                return PushClient.GetRegistrationId(_context);
            }
        }

        public bool Registered
        {
            get
            {
                return PushClient.IsRegistered(_context);
            }
        }

        public void Register()
        {
            PushClient.Register(_context, PushHandlerBroadcastReceiver.SENDER_IDS);
        }

        public void Unregister()
        {
            PushClient.UnRegister(_context);
        }

        /// <summary>
        /// Both checks always run, so one call logs every problem found rather than stopping at the
        /// first. Only the exception types caught here turn into false; any other exception
        /// propagates to the caller.
        /// </summary>
        public bool InstallationIsValid
        {
            get
            {
                var failed = false;

                try
                {
                    PushClient.CheckManifest(_context);
                }
                catch (AccessViolationException ex)
                {
                    failed = true;
                    _logger.Error(string.Format("Invalid manifest (Access violation): {0}", ex.Message));
                    _logger.Debug(ex.ToString());
                }
                catch (InvalidOperationException ex)
                {
                    failed = true;
                    _logger.Error(string.Format("Invalid manifest: {0}", ex.Message));
                    _logger.Debug(ex.ToString());
                }

                // This device check still runs after a failed manifest check; the failed flag just
                // accumulates.
                try
                {
                    PushClient.CheckDevice(_context);
                }
                catch (InvalidOperationException ex)
                {
                    failed = true;
                    _logger.Error(string.Format("Invalid device: {0}", ex.Message));
                    _logger.Debug(ex.ToString());
                }

                return !failed;
            }
        }
    }
}
