/*
 * Reads and writes session ratings in Azure Mobile Services tables obtained from AzureServices.
 * Saving is an upsert keyed on session and user: it queries for a stored row, copies its Id onto
 * the incoming rating and updates it, or inserts the rating when none is found. The two reads
 * filter by user and session, or by session alone, and return the last matching row. A
 * WebException during a read is logged and becomes a null result, while other exceptions reach the
 * caller.
 */
namespace Events.Android.Services.Mock
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net;
    using System.Threading.Tasks;
    using Azure;
    using DAL.Accessors.Interface;
    using IOC;
    using Logging;
    using Microsoft.WindowsAzure.MobileServices;
    using ModelRating = Data.Domain.Entities.SessionRating;
    using ModelSessionCalculatedRating = Data.Domain.Entities.SessionCalculatedRating;

    [Implementation(Lazy = true, Scope = Scope.Default)]
    internal sealed class SessionRatingAzureAccessor : ISessionRatingAccessor
    {
        private readonly ILogger _logger;

        private readonly AzureServices _azureServices;

        public SessionRatingAzureAccessor(AzureServices azureServices, ILogger logger)
        {
            _azureServices = azureServices;
            _logger = logger;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through
        /// ISessionRatingAccessor.
        /// </summary>
        async Task ISessionRatingAccessor.SaveOrUpdateAsync(ModelRating rating)
        {
            var table = _azureServices.GetTable<ModelRating>();

            try
            {
                // The filter is an expression tree rather than a delegate so that the table query
                // can translate it into a server-side filter.
                Expression<Func<ModelRating, bool>> findRatingLambda =
                    r => r.SessionId == rating.SessionId && r.UserId == rating.UserId;

                var list = await table.Where(findRatingLambda).ToEnumerableAsync().ConfigureAwait(false);
                // When several rows match, only the first is reused, and any others are left as
                // they are.
                var storedRating = list.FirstOrDefault();

                if (storedRating != null)
                {
                    // Copying the stored Id onto the caller's object makes UpdateAsync replace
                    // that row instead of adding a duplicate.
                    rating.Id = storedRating.Id;
                    await table.UpdateAsync(rating).ConfigureAwait(false);
                }
                else
                {
                    await table.InsertAsync(rating).ConfigureAwait(false);
                }

            }
            catch (OperationCanceledException ex)
            {
                _logger.Warning("Failed to save rating due to timeout. Rating: {0}", rating);
                // Cancellation is rethrown as a WebException, so callers handle a timeout like a
                // network failure; the original exception is kept as the inner exception.
                throw new WebException("Failed to save rating due to timeout", ex);
            }
            catch (Exception ex)
            {
                _logger.Warning("Got exception when saving rating. rating = {0} exception = {1}", rating, ex);
                // All other failures are logged and then rethrown with their original stack trace.
                throw;
            }
        }

        async Task<ModelRating> ISessionRatingAccessor.GetForCurrentUserByEventIdAsync(string userId, int reportId)
        {
            ModelRating rating;
            var table = _azureServices.GetTable<ModelRating>();
            try
            {
                Expression<Func<ModelRating, bool>> getRatingLambda =
                    r => r.UserId == userId && r.SessionId == reportId;

                var list = await table.Where(getRatingLambda).ToListAsync().ConfigureAwait(false);
                // An empty result yields null. With several matches, the last row in the returned
                // order is used.
                rating = list.LastOrDefault();
            }
            catch (WebException ex)
            {
                // Only WebException is caught here, so cancellation and other exceptions propagate
                // to the caller.
                _logger.Warning(
                    "Failed to get user rating. UserID: {0}, reportId: {1}, ex: {2}",
                    userId, reportId,
                    ex.Message);
                rating = null;
            }

            return rating;
        }

        async Task<ModelSessionCalculatedRating> ISessionRatingAccessor.GetCalculatedRating(int reportId)
        {
             ModelSessionCalculatedRating calculatedRating;
            var table = _azureServices.GetTable<ModelSessionCalculatedRating>();

            try
            {
                Expression<Func<ModelSessionCalculatedRating, bool>> getCalculatedRatingLambda =
                    r => r.SessionId == reportId;

                var list =
                    await table.Where(getCalculatedRatingLambda).ToListAsync().ConfigureAwait(false);
                // This follows the same rule: null when no row exists for the session, otherwise
                // the last row returned.
                calculatedRating = list.LastOrDefault();

            }
            catch (WebException ex)
            {
                _logger.Warning(
                    "Failed to get calculated rating: reportId: {0}, ex: {1}",
                    reportId, 
                    ex.Message);
                calculatedRating = null;
            }

            return calculatedRating;
        }
    }
}
