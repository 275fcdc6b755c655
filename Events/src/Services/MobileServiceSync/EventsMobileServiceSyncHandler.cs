/*
 * Customizes Azure Mobile Apps offline sync: each pushed table operation is sent to the server as
 * an update of its item, one at a time, and push results are logged.
 */
using Microsoft.WindowsAzure.MobileServices.Sync;
using Nito.AsyncEx;
using Events.Logging;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Events.Services.MobileServiceSync
{
    public class EventsMobileServiceSyncHandler : MobileServiceSyncHandler
    {
        /// <summary>
        /// Serializes ExecuteTableOperationAsync, so only one server update runs at a time on this
        /// handler instance.
        /// </summary>
        readonly AsyncLock _asyncLock;

        readonly ILogger _logger;

        public EventsMobileServiceSyncHandler()
        {
            _asyncLock = new AsyncLock();
            _logger = LoggerFactory.Create(this);
        }

        public override async Task<JObject> ExecuteTableOperationAsync(IMobileServiceTableOperation operation)
        {
            MobileServiceInvalidOperationException exc = null;
            using(await _asyncLock.LockAsync ()) {
                try {
                    // Returns null if the response is not a JObject, since as yields null on a
                    // failed cast.
                    return await operation.Table.UpdateAsync(operation.Item) as JObject;
                } catch (MobileServiceInvalidOperationException e) {
                    exc = e;
                }
            }

            // Reached only after a MobileServiceInvalidOperationException; the operation then
            // yields an empty object instead of throwing.
            return new JObject();
        }

        public override Task OnPushCompleteAsync(MobileServicePushCompletionResult result)
        {
            LogPushResult(result);
            return base.OnPushCompleteAsync(result);
        }

        void LogPushResult(MobileServicePushCompletionResult result)
        {
            _logger.Debug("Push result: {0}", result.Status);
            foreach (MobileServiceTableOperationError error in result.Errors)
            {
                _logger.Debug("Push error: {0}", error.Status);
            }
        }
    }
}
