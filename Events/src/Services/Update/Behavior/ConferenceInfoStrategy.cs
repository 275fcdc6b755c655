/*
 * Conference information strategy that reuses the shared base behaviour for ConferenceInfoUpdate.
 * It only overrides ShouldUpdate to true, so the loader never skips it on that check.
 */
using System;
using Events.Utils;

namespace Events.Services.Update.Behavior
{
    /// <summary>
    /// Represents a strategy of conference updating.
    /// </summary>
    /// <inheritdoc />
    internal sealed class ConferenceInfoStrategy : BaseUpdateStrategy<ConferenceInfoUpdate>
    {
        public ConferenceInfoStrategy(IUpdateManager updateManager, ConferenceContext context,
            Uri baseUpdateUri, string locale, NotificationCenter notificationsCenter) : base(updateManager, context, baseUpdateUri, locale, notificationsCenter)
        {
        }

        public override bool ShouldUpdate => true;
    }
}
