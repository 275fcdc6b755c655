/*
 * Registers this device with a notification hub under a set of tags. RegisterAsync goes through
 * RegisterTags, which wraps RegisterNative with logging and a single retry on connection failure.
 * RegisterNative finds the hub registrations tied to the device's push registration id, deletes
 * them, and creates one new registration with the given tags. Every failure is logged and reported
 * as false rather than thrown. The hub path and connection string come from the settings manager
 * once, at construction.
 */
namespace Events.Android.Services.PushNotifications
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using ByteSmith.WindowsAzure.Messaging;

    using MvvmCross.Platform.Droid;
    using Events.Logging;
    using Events.Services.PushNotifications;

    internal sealed class PushNotificationHub : IPushNotificationHub
    {
        private readonly PushNotificationClient _client;

        private readonly string _hubPath;

        private readonly string _hubConnectionString;

        private readonly ILogger _logger;

        public PushNotificationHub(
            IMvxAndroidGlobals globals,
            INotificationSettingsManager settingsManager,
            ILogger logger)
        {
            _client = new PushNotificationClient(globals.ApplicationContext);
            _hubPath = settingsManager.NotificationHub;
            _hubConnectionString = settingsManager.ConnectionString;
            _logger = logger;
        }

        /// <summary>
        /// Reports only whether the device holds a push registration with PushClient, not whether a
        /// hub registration exists.
        /// </summary>
        public bool IsAvaliable
        {
            get
            {
                return _client.Registered;
            }
        }

        private bool HubSettingsIsValid()
        {
            return !(string.IsNullOrEmpty(_hubConnectionString) || string.IsNullOrEmpty(_hubPath));
        }

        /// <summary>
        /// A new hub client is built on each call, so every registration pass uses the current path
        /// and connection string.
        /// </summary>
        private NotificationHub Hub()
        {
            return new NotificationHub(_hubPath, _hubConnectionString);
        }

        public Task<bool> RegisterAsync(IEnumerable<string> tags)
        {
            return RegisterTags(tags);
        }

        /// <summary>
        /// Replaces rather than merges: old registrations for this device are removed before the
        /// new one is created, so afterwards the hub holds only the latest tags for this device.
        /// </summary>
        private async Task<bool> RegisterNative(IEnumerable<string> tags)
        {
            var hub = Hub();

            List<Registration> registrations;
            try
            {
                // The device registration id is used as the channel to look up this device's earlier
                // registrations, at most 100 of them.
                registrations = await hub.GetRegistrationsByChannelAsync(_client.RegistrationId, 100);
            }
            catch (Exception ex)
            {
                // If the lookup fails, nothing is deleted or created.
                _logger.Warning(PushResources.ExceptionMessageFormat, ex.Message);
                return false;
            }

            // Deletions run one at a time. The first failure returns false and leaves no new
            // registration, although earlier deletions in the loop have already taken effect.
            foreach (var registration in registrations)
            {
                try
                {
                    await hub.DeleteRegistrationAsync(registration).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    _logger.Warning(PushResources.ExceptionMessageFormat, ex.Message);
                    return false;
                }
            }

            try
            {
                // The new registration uses the same device registration id that was used for the
                // lookup, so the next call will find and replace it.
                var registration = await hub.CreateRegistrationAsync(
                                       _client.RegistrationId,
                                       tags).ConfigureAwait(false);
                _logger.Debug("Registration upsert. ID:{0}", registration.RegistrationId);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Warning(PushResources.ExceptionMessageFormat, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the result of RegisterNative when it completes. A WebException is logged
        /// together with its response body, if any. Only a ConnectFailure status leads to exactly
        /// one more attempt, whose result is returned. Every other path ends in false.
        /// </summary>
        private async Task<bool> RegisterTags(IEnumerable<string> tags)
        {
            try
            {
                return await RegisterNative(tags);
            }
            catch (WebException ex)
            {
                _logger.Error("Webexception was caught: " + ex);
                // The response body is read and logged only when the server sent a response and
                // its stream is non-null and non-empty.
                if (ex.Response != null)
                {
                    _logger.Error("Response: " + ex.Response);
                    using (var stream = ex.Response.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (var sr = new StreamReader(stream))
                            {
                                var text = sr.ReadToEnd();
                                if (!string.IsNullOrEmpty(text))
                                {
                                    _logger.Error("Respose stream:" + text);
                                }
                            }
                        }
                    }
                }

                // For example, a ConnectFailure triggers the second attempt, while a Timeout or a
                // ProtocolError skips it and falls through to return false.
                var doRepeat = ex.Status == WebExceptionStatus.ConnectFailure;
                if (doRepeat)
                {
                    // On connection error another attempt is made. Tags may not be assigned on the iteration also.
                    try
                    {
                        return await RegisterNative(tags).ConfigureAwait(false);
                    }
                    catch (WebException ex2)
                    {
                        _logger.Warning("On repeat: Webxception was caught: {0}", ex2.Message);

                        // A retry failure without a response returns false at once, without
                        // logging further detail.
                        if (ex2.Response == null)
                        {
                            return false;
                        }

                        _logger.Error("On repeat: Response: " + ex2.Response);
                        using (var stream = ex2.Response.GetResponseStream())
                        {
                            if (stream != null)
                            {
                                using (var sr = new StreamReader(stream))
                                {
                                    var text = sr.ReadToEnd();
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        _logger.Error("On repeat: Respose stream: {0}", text);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex3)
                    {
                        // A non-web exception during the retry is logged, and the method then
                        // returns false.
                        _logger.Error("On repeat: Exception was caught : " + ex3);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Exception was caught : " + ex);
            }

            // Reached after any handled exception that did not return earlier, so callers see
            // false rather than an exception.
            return false;
        }
    }
}
