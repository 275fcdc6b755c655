/*
 * Update behaviour keyed "sponsors" for one locale. It asks VersionsHelper whether an update is
 * due, then downloads appsettings.xml from the mobile service and writes it to the database under
 * "appsettings". The caller's token is linked with an internal source, so either the caller or
 * CancelUpdate can stop the wait. ApplyUpdate then hands the key and locale to
 * VersionsHelper.EqualizeVersions. The update is not mandatory.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Events.Services.Update.Behavior
{
    [System.Obsolete("SponsorsUpdateStrategy is deprecated; It's normal web View;")]
    internal sealed class SponsorsUpdateStrategy : IUpdateBehavior
    {
        private readonly ConferenceContext _context;
        private readonly string _updateLocale;
        /// <summary>
        /// Internal source that CancelUpdate triggers. It is linked into each load alongside the
        /// caller's token.
        /// </summary>
        private CancellationTokenSource _cancellationSource = new CancellationTokenSource();

        public SponsorsUpdateStrategy(ConferenceContext context, string locale)
        {
            _context = context;
            _updateLocale = locale;
        }

        public string VersionKey
        {
            get { return "sponsors"; }
        }

        bool IUpdateBehavior.ShouldUpdate
        {
            get { return VersionsHelper.ShouldUpdate(VersionKey, _updateLocale); }
        }

        private async Task UpdateAsync(CancellationToken ct)
        {
            await LoadUpdateAsyncInternal(ct);
        }

        void IUpdateBehavior.CancelUpdate()
        {
            _cancellationSource.Cancel();
            _cancellationSource.Dispose();
        }

        Task<bool> IUpdateBehavior.LoadUpdateAsync(CancellationToken ct)
        {
            return LoadUpdateAsyncInternal(ct);
        }

        void IUpdateBehavior.ApplyUpdate()
        {
            VersionsHelper.EqualizeVersions(VersionKey, _updateLocale);
        }

        private async Task<bool> LoadUpdateAsyncInternal(CancellationToken ct)
        {
            // Cancelling either the caller's token or the internal source cancels this linked
            // token.
            CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(ct, _cancellationSource.Token);

            var updateFilesRequest = Config.MobileService.GetStringAsync("appsettings.xml");
            // The continuation reads the downloaded text and blocks until the database write
            // finishes or the linked token is cancelled.
            await updateFilesRequest.ContinueWith(task =>
            {
                var tasks = new[]
                {
                    Config.Database.WriteAsync("appsettings", updateFilesRequest.Result),
                };

                Task.WaitAll(tasks, cts.Token);
            }, cts.Token);

            // Cancelling, then disposing, the linked source releases its registrations on both
            // parent tokens.
            cts.Cancel();
            cts.Dispose();

            // Returns true once the continuation has completed.
            return true;
        }

        public bool Mandatory
        {
            get { return false; }
        }
    }
}
