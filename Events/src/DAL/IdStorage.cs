/*
 * Keeps, for each conference, sets of integer ids grouped by IdStorageKeys, such as favourite
 * sessions and favourite attendees. Each set is stored in the conference's preference store as
 * comma-separated text. GetOrCreate returns one cached instance per conference id. Initialize must
 * then be called to load stored sets, because construction reads nothing. Adds, removes and clears
 * change the in-memory set and write it back while holding a lock on the dictionary. Notifications
 * for favourite changes are posted after that lock is released.
 */
using System.Collections.Generic;
using System.Text;

using Events.Logging;
using Events.PlatformBridge;
using Events.Utils;
using Events.Utils.Messaging;

using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Events.DAL
{
    public class IdStorage
    {
        /// <summary>
        /// Shared across all conferences and filled only by GetOrCreate, under _sync.
        /// </summary>
        private static Dictionary<int, IdStorage> _idstorageMapContainer = new Dictionary<int, IdStorage>();
        private static object _sync = new object();

        private readonly int _conferenceId;

        private readonly ILogger _logger = LoggerFactory.Create<IdStorage>();
        private readonly IMvxMessenger _messenger = Mvx.Resolve<IMvxMessenger>();
        private readonly NotificationCenter _notificationCenter = Mvx.Resolve<NotificationCenter>();

        /// <summary>
        /// In-memory copy of the stored sets. A key is absent until it is read with a stored value
        /// or first written. Callers lock on this dictionary before changing it.
        /// </summary>
        private readonly Dictionary<IdStorageKeys, HashSet<int>> _storage = new Dictionary<IdStorageKeys, HashSet<int>>();

        private IdStorage(int conferenceId)
        {
            _conferenceId = conferenceId;
        }

        /// <summary>
        /// Loads the four known keys. A key whose preference value is null stays absent, so later
        /// reads for it return false or an empty set.
        /// </summary>
        public void Initialize()
        {
            ReadKey(IdStorageKeys.FavoriteKey);
            ReadKey(IdStorageKeys.FavoriteAttendeeKey);
            ReadKey(IdStorageKeys.ConferenceNotificationKey);
            ReadKey(IdStorageKeys.ReportNotificationKey);
        }

        public bool ContainsIdForKey(int id, IdStorageKeys key)
        {
            if (_storage.ContainsKey(key))
            {
                lock (_storage)
                {
                    return _storage[key].Contains(id);
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the set on first use, adds the id and persists the whole set. A notification is
        /// posted even when the id was already present.
        /// </summary>
        public void AddIdForKey(int id, IdStorageKeys key)
        {
            lock (_storage)
            {
                HashSet<int> set;
                if (!_storage.TryGetValue(key, out set))
                {
                    set = new HashSet<int>();
                    _storage.Add(key, set);
                }
                set.Add(id);
                WriteKey(key);
            }

            PostNotification(id, key);
        }

        /// <summary>
        /// Writes and notifies only when the id was actually present, so removing an unknown id or
        /// key does nothing.
        /// </summary>
        public void RemoveIdForKey(int id, IdStorageKeys key)
        {
            var changed = false;
            lock (_storage)
            {
                HashSet<int> set;
                if (_storage.TryGetValue(key, out set) && set.Contains(id))
                {
                    set.Remove(id);
                    WriteKey(key);
                    changed = true;
                }
            }

            if (changed)
            {
                PostNotification(id, key);
            }
        }

        /// <summary>
        /// For an existing key, returns the stored set itself. The caller sees later adds and
        /// removes, but not a ClearForKey, which swaps in a new set. A missing key gives a new
        /// empty set that is not kept.
        /// </summary>
        public ISet<int> AllForKey(IdStorageKeys key)
        {
            lock (_storage)
            {
                if (_storage.ContainsKey(key))
                    return _storage[key];
            }
            return new HashSet<int>();
        }

        /// <summary>
        /// Replaces the set with an empty one and persists it. One notification is then posted per
        /// id that was cleared, so clearing {3, 7} posts two, and clearing a missing key posts
        /// none.
        /// </summary>
        public void ClearForKey(IdStorageKeys key)
        {
            HashSet<int> toPostNotification;
            lock (_storage)
            {
                if (!_storage.TryGetValue(key, out toPostNotification)) toPostNotification = new HashSet<int>();
                _storage[key] = new HashSet<int>();
                WriteKey(key);
            }
            foreach (var id in toPostNotification)
            {
                PostNotification(id, key);
            }
        }

        /// <summary>
        /// Every payload carries the conference id. FavoriteKey changes go both to the notification
        /// center and to the messenger. FavoriteAttendeeKey changes go only to the messenger.
        /// Changes to other keys post nothing.
        /// </summary>
        private void PostNotification(int id, IdStorageKeys key)
        {
            var userInfo = new Dictionary<StandartNotificationKeys, object> { { StandartNotificationKeys.ConferenceId, _conferenceId } };
            if (key.Equals(IdStorageKeys.FavoriteKey))
            {
                userInfo.Add(StandartNotificationKeys.FavoriteId, id);
                _notificationCenter.PostNotification(this, StandartNotificationsList.FavoritesHasChanged, userInfo);

                var favoriteReportChangedMessage = new FavoriteReportChangedMessage(this, _conferenceId, id);
                _messenger.Publish(favoriteReportChangedMessage);

            }
            else if (key.Equals(IdStorageKeys.FavoriteAttendeeKey))
            {
                var favoriteAttendeeChanged = new FavoriteAttendeeChangedMessage(this, _conferenceId, id);
                _messenger.Publish(favoriteAttendeeChanged);
            }
        }

        public bool Any(IdStorageKeys key)
        {
            lock (_storage)
            {
                return _storage.ContainsKey(key) && _storage[key].Count > 0;
            }
        }

        private void ReadKey(IdStorageKeys key)
        {
            // The conference's own preferences: the keys are the enum names, kept apart per
            // conference.
            var prefences = Conference.Conference.GetById(_conferenceId).PreferencesStore;
            // The preference name is the enum member's name, so renaming a member loses its stored
            // data.
            var pref = prefences.GetPreference(key.ToString());
            _logger.Debug("Read '{0}': {1}", key, pref.Value);
            if (pref.Value != null)
            {
                // The stored text replaces any set already held for the key. This write takes no
                // lock.
                _storage[key] = Deserialize(pref.Value);
            }
        }

        private void WriteKey(IdStorageKeys key)
        {
            var prefences = Conference.Conference.GetById(_conferenceId).PreferencesStore;
            var dataToWrite = Serialize(_storage[key]);
            _logger.Debug("Write '{0}': {1}", key, dataToWrite);
            prefences.PutPreference(key.ToString(), dataToWrite);
        }

        /// <summary>
        /// Joins the ids with commas and trims the trailing one, so {5, 12} becomes "5,12" and an
        /// empty set becomes "". Order follows the hash set's enumeration.
        /// </summary>
        private string Serialize(HashSet<int> dictionary)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var i in dictionary)
            {
                sb.Append(i).Append(',');
            }

            var ret = sb.ToString();
            ret = ret.TrimEnd(',');
            return ret;
        }

        /// <summary>
        /// Empty entries are dropped, so "" or "5,,12" parse cleanly. Any other non-numeric entry
        /// makes int.Parse throw, which fails ReadKey.
        /// </summary>
        private HashSet<int> Deserialize(string stream)
        {
            string[] pairs = stream.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            HashSet<int> resultingSet = new HashSet<int>();
            for (int i = 0; i < pairs.Length; i++)
            {
                var pair = pairs[i];
                var parsed = int.Parse(pair);
                resultingSet.Add(parsed);
            }
            return resultingSet;
        }

        /// <summary>
        /// Double-checked creation: the unlocked check skips the lock once an instance exists, and
        /// the second check under _sync stops two threads from adding the same conference. The
        /// returned instance is not initialized here.
        /// </summary>
        public static IdStorage GetOrCreate(ConferenceContext context)
        {
            var conferenceId = context.ConferenceId;
            if (!_idstorageMapContainer.ContainsKey(conferenceId))
            {
                lock (_sync)
                {
                    if (!_idstorageMapContainer.ContainsKey(conferenceId))
                    {
                        _idstorageMapContainer.Add(conferenceId, new IdStorage(conferenceId));
                    }
                }
            }
            return _idstorageMapContainer[conferenceId];
        }
    }
}
