/*
 * Wraps an about-information update in the IUpdateBehavior steps. Loading downloads nothing and
 * just reports the wrapped update's CanUpdate. Applying starts that update's resource loader, when
 * one is returned, and then equalizes the stored versions for the "about" key and this locale.
 * ShouldUpdate reads those same stored versions.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Events.Logging;
using MvvmCross.Platform;

namespace Events.Services.Update.Behavior
{
    /// <summary>
    /// Represents a strategy of about information updating.
    /// </summary>
    /// <inheritdoc />
    internal sealed class AboutUpdateStrategy : IUpdateBehavior
    {
        private readonly ConferenceContext _context;
        private readonly AboutUpdate _update;
        private Uri _baseUpdateUri;
        private string _updateLocale;

        public AboutUpdateStrategy(ConferenceContext context, Uri baseUpdateUri, string locale)
        {
            _context = context;
            _baseUpdateUri = baseUpdateUri;
            _updateLocale = locale;
            _update = Mvx.IocConstruct<AboutUpdate>();
        }
        #region Implementation of IUpdateBehavior

        public string VersionKey => "about";

        public void CancelUpdate()
        {
        }

        public bool ShouldUpdate => VersionsHelper.ShouldUpdate(VersionKey, _updateLocale);

        public Task<bool> LoadUpdateAsync(CancellationToken ct)
        {
            return Task.FromResult(_update.CanUpdate);
        }

        public void ApplyUpdate()
        {
            var update = _update;

            update.GetResourceLoader(_context, _baseUpdateUri)?.Start();

            // Runs even when no loader was returned, so the versions for this key and locale are
            // equalized whether or not anything was started.
            VersionsHelper.EqualizeVersions(VersionKey, _updateLocale);
        }

        public bool Mandatory => false;

        #endregion
    }
}
