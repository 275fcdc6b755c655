/*
 * Keeps per-id float ratings in memory and persists them as one JSON dictionary under a single
 * preferences key. The constructor loads the stored map, and each SaveRating writes the whole map
 * back. The lock guards the map in SaveRating and GetRating.
 */
using System.Collections.Generic;
using Events.PlatformBridge;
using MvvmCross.Platform;
using Newtonsoft.Json;

namespace Events
{
    public class RatingStorage
    {
        private readonly string _key;
        private readonly object _lockObj;
        /// <summary>
        /// Null until the constructor's first Sync fills it.
        /// </summary>
        private Dictionary<int, float> RatingForId;

        public RatingStorage(string key)
        {
            _key = key;
            _lockObj = new object();
            Sync();
        }

        public void SaveRating(int id, float rating)
        {
            lock (_lockObj)
            {
                // Overwrites any earlier rating for the same id before the whole map is saved.
                RatingForId[id] = rating;
                Sync();
            }
        }

        /// <summary>
        /// Returns null for an id never rated, which keeps it distinct from a stored rating of 0.
        /// </summary>
        public float? GetRating(int id)
        {
            lock (_lockObj)
            {
                if (RatingForId.ContainsKey(id))
                {
                    return RatingForId[id];
                }
                return null;
            }
        }

        private void Sync()
        {
            var preferences = Mvx.Resolve<IPreferences>();
            //перезаписывем все из locacl storage
            if (RatingForId == null)
            {
                var preference = preferences.GetPreference(_key);
                if (RatingForId == null && !string.IsNullOrEmpty(preference.Value))
                {
                    RatingForId = Deserialize(preference.Value);
                }
                else
                {
                    RatingForId = new Dictionary<int, float>();
                }
            }
            else
            {
                //update storages
                var storage = Serialize(RatingForId);
                preferences.PutPreference(_key, storage);
            }

            // Every call ends by writing the current map back to preferences, including the
            // initial load.
            var prefs = Mvx.Resolve<IPreferences>();
            prefs.PutPreference(_key, Serialize(RatingForId));
        }

        private string Serialize(Dictionary<int, float> dictionary)
        {
            // Json.NET writes the int keys as JSON strings, e.g. {"7":4.5}, and reads them back as
            // ints.
            return JsonConvert.SerializeObject(dictionary);
        }

        private Dictionary<int, float> Deserialize(string value)
        {
            var dictionary = JsonConvert.DeserializeObject<Dictionary<int, float>>(value);
            return dictionary;
        }
    }
}
