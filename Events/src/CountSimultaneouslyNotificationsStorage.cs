/*
 * Keeps a count of scheduled notifications per UTC start time and persists it to preferences as
 * one comma-separated string. Initialize must run first, because Sync creates the dictionary when
 * it is still null, and the schedule and cancel methods use it without checking. After that, each
 * change is made under a lock and followed by Sync, which writes the whole dictionary back under a
 * fixed key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Events.IOC;
using Events.PlatformBridge;

namespace Events
{
	[Implementation(Scope = Scope.Singleton, Lazy = true)]
	public class CountSimultaneouslyNotificationsStorage : ICountSimultaneouslyNotificationsStorage
	{
		const char separator = ',';
		object lockCtx = new object ();
		private Dictionary<DateTime, long> storage;
		private readonly IPreferences _preferences;

		public CountSimultaneouslyNotificationsStorage (IPreferences preferences)
		{
			Key = "CountSimultaneouslyNotificationsStorage";
			_preferences = preferences;
		}

		string Key { get; set; }

		public void ScheduleNotification (DateTime startTimeUtc)
		{
			lock (lockCtx) {
				// Scheduling the same start time again increments its count instead of adding a
				// second entry.
				if (storage.ContainsKey (startTimeUtc)) {
					++storage [startTimeUtc];
				} else {
					storage.Add (startTimeUtc, 1);
				}

				Sync ();
			}
		}

		/// <summary>
		/// Initialize this instance.
		/// </summary>
		public void Initialize ()
		{
			Sync ();
		}

		/// <summary>
		/// Cancels the notification.
		/// </summary>
		/// <param name="startTimeUtc">Start time UTC.</param>
		public void CancelNotification (DateTime startTimeUtc)
		{
			lock (lockCtx) {
				try {
					if (storage.ContainsKey (startTimeUtc)) {
						// An unknown start time is ignored; a known one is decremented and stays
						// in the dictionary.
						--storage [startTimeUtc];
					}

					Sync ();
				} catch (Exception) {
					
				}
			}
		}

		/// <summary>
		/// Cancels all notification.
		/// </summary>
		public void CancelAllNotifications ()
		{
			lock (lockCtx) {
				try {
					storage.Clear ();
					Sync ();
				} catch (Exception) {
					
				}
			}
		}

		/// <summary>
		/// Schedules when notifications enable
		/// </summary>
		public Dictionary<DateTime, long> All ()
		{
			// Returns the live dictionary itself, so callers see later changes made by this
			// storage.
			return storage;
		}

		/// <summary>
		/// Sync this instance.
		/// </summary>
		public void Sync ()
		{
			var preferences = _preferences;

			// The first call only loads, then returns without writing; every later call only
			// writes.
			if (storage == null) {
				var preference = preferences.GetPreference (Key);
				if (preference.Value != null) {
					storage = Deserialize (preference.Value);
				} else {
					storage = new Dictionary<DateTime, long> ();
				}
				return;
			}

			string serialized = Serialize (storage);
			preferences.PutPreference (Key, serialized);
		}


		string Serialize (Dictionary<DateTime, long> dictionary)
		{
			var stringBuilder = new StringBuilder ();
			foreach (var keyPair in dictionary) {
				// Pairs are written flat, so entries T1→2 and T2→1 become "T1,2,T2,1" once the
				// trailing separator is trimmed.
				stringBuilder.Append (keyPair.Key).Append (separator).Append (keyPair.Value).Append (separator);
			}

			var serialized = stringBuilder.ToString ();
			return serialized.TrimEnd (separator);
		}

		Dictionary<DateTime, long> Deserialize (string stream)
		{
			var parts = stream.Split (new[]{ separator }, StringSplitOptions.RemoveEmptyEntries);
			var dictionary = new Dictionary<DateTime, long> ();

			// Items are read two at a time; a pair whose time or count fails to parse, or a final
			// time with no count after it, is skipped by the catch.
			for (int i = 0; i < parts.Length; i += 2) {
				var dateTimeString = parts [i];
				try {
					var time = DateTime.Parse (dateTimeString);
                    var countString = parts [i + 1];
                    var count = long.Parse(countString);
					dictionary.Add (time, count);
				} catch (Exception) {
				}
			}
			return dictionary;
		}
	}
}
