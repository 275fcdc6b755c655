/*
 * Extends a scheduled notification with a list of favorite notifications that survives a round
 * trip through an Android Bundle. Each favorite is stored as its own nested bundle under a
 * generated key. A "favorite_keys" string array records those keys in list order, so
 * SetupFromBundle can read them back in the same order.
 */
namespace Events.Android.Services.Notifications.Entities
{
    using System.Collections.Generic;

    using global::Android.OS;

    internal sealed class WhatsOnNotification : ScheduledNotification
    {
        public List<FavoriteNotification> Favorites { get; } = new List<FavoriteNotification>();

        public override void SetupFromBundle(Bundle bundle)
        {
            base.SetupFromBundle(bundle);
            // The bundle is expected to contain "favorite_keys" as written by ToBundle; each
            // listed key must name a nested favorite bundle.
            var keys = bundle.GetStringArray("favorite_keys");
            foreach (var key in keys)
            {
                var favorite = new FavoriteNotification();
                favorite.SetupFromBundle(bundle.GetBundle(key));
                Favorites.Add(favorite);
            }
        }

        public override Bundle ToBundle()
        {
            var b = base.ToBundle();
            var keyList = new List<string>();
            foreach (var favorite in Favorites)
            {
                // The key is the favorite's hash code as text; for example, a hash of 12345 stores
                // that favorite under "12345" and appends "12345" to the key list.
                var key = favorite.GetHashCode().ToString();
                b.PutBundle(key, favorite.ToBundle());
                keyList.Add(key);
            }

            b.PutStringArray("favorite_keys", keyList.ToArray());

            return b;
        }
    }
}
