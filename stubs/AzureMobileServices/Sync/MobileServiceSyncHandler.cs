// Stand-in for the Azure Mobile Services sync handler, table operations and push results.

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    public interface IMobileServiceSyncHandler
    {
        /// <summary>
        /// Sends one queued operation to the server and returns the item the server sent back (null or empty keeps
        /// the local item as it is).
        /// </summary>
        Task<JObject> ExecuteTableOperationAsync(IMobileServiceTableOperation operation);

        Task OnPushCompleteAsync(MobileServicePushCompletionResult result);
    }

    public class MobileServiceSyncHandler : IMobileServiceSyncHandler
    {
        public virtual Task<JObject> ExecuteTableOperationAsync(IMobileServiceTableOperation operation)
        {
            return operation.ExecuteAsync();
        }

        public virtual Task OnPushCompleteAsync(MobileServicePushCompletionResult result)
        {
            return Task.CompletedTask;
        }
    }

    public enum MobileServiceTableOperationKind
    {
        Insert,
        Update,
        Delete
    }

    /// <summary>
    /// A local change waiting in the queue to be pushed.
    /// </summary>
    public interface IMobileServiceTableOperation
    {
        MobileServiceTableOperationKind Kind { get; }

        string ItemId { get; }

        /// <summary>
        /// The server table the operation goes to.
        /// </summary>
        IMobileServiceTable Table { get; }

        /// <summary>
        /// The item as it was when the change was made.
        /// </summary>
        JObject Item { get; }

        /// <summary>
        /// Sends the operation as its kind says: POST for an insert, PATCH for an update, DELETE for a delete.
        /// </summary>
        Task<JObject> ExecuteAsync();
    }

    public enum MobileServicePushStatus
    {
        /// <summary>
        /// Every queued operation was tried; those that the server refused are in Errors and stay queued.
        /// </summary>
        Complete,
        /// <summary>
        /// The push stopped at an operation that could not reach the server; it and the rest stay queued.
        /// </summary>
        CancelledByNetworkError,
        CancelledByToken
    }

    public class MobileServicePushCompletionResult
    {
        public MobileServicePushCompletionResult(MobileServicePushStatus status, IList<MobileServiceTableOperationError> errors)
        {
            Status = status;
            Errors = new ReadOnlyCollection<MobileServiceTableOperationError>(errors);
        }

        public MobileServicePushStatus Status { get; private set; }

        public ReadOnlyCollection<MobileServiceTableOperationError> Errors { get; private set; }
    }

    public class MobileServiceTableOperationError
    {
        public MobileServiceTableOperationError(IMobileServiceTableOperation operation, HttpStatusCode? status, string message)
        {
            Operation = operation;
            Status = status;
            Message = message;
        }

        public IMobileServiceTableOperation Operation { get; private set; }

        /// <summary>
        /// The HTTP status the server answered with.
        /// </summary>
        public HttpStatusCode? Status { get; private set; }

        public string Message { get; private set; }
    }
}
