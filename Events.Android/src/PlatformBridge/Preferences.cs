/*
 * Stores string preferences in Android SharedPreferences for the platform layer, filling in the
 * storage operations of AbstractPreferences. Every operation opens the preferences file named
 * after the base's current context Id, reads or edits it, and disposes the handle, so no handle is
 * kept between calls. Each write, single delete and bulk delete ends with one synchronous Commit.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using System.Linq;
using MvvmCross.Platform.Droid;

namespace Events.Android.PlatformBridge
{
	internal class Preferences : Events.PlatformBridge.AbstractPreferences, Events.PlatformBridge.IPreferences
	{
        protected readonly IMvxAndroidGlobals _androidGlobals;

        public Preferences(IMvxAndroidGlobals androidGlobals)
            : base(Events.App.Context)
        {
            _androidGlobals = androidGlobals;
        }

		protected virtual ISharedPreferences CreatePreferences()
		{
            // Private mode keeps the file to this app. The name is read on each call, so a change
            // of CurrentContext switches to another file.
            return this._androidGlobals.ApplicationContext.GetSharedPreferences(base.CurrentContext.Id, FileCreationMode.Private);
		}

		protected sealed override void PutPreference(Events.PlatformBridge.Preference pref)
		{
            using (var prefs = this.CreatePreferences())
            {
                prefs.Edit().PutString(pref.Key, pref.Value).Commit();
            }
		}

		public sealed override Events.PlatformBridge.Preference GetPreference(string key)
		{
            using (var prefs = this.CreatePreferences())
            {
                // A missing key gives null, and that null is passed to CreatePreference as the
                // value.
                var value = prefs.GetString(key, null);
                return base.CreatePreference(key, value);
            }
		}

		public override void DeletePreference(string key)
		{
            using (var prefs = this.CreatePreferences())
            {
                prefs.Edit().Remove(key).Commit();
            }
		}

		public sealed override void ClearPreferencesBySuffix(string suffix)
		{
            using (var preferences = this.CreatePreferences())
            {
                var keysForDelete = new List<string>();

                // Keys match when they contain the suffix text anywhere, not only at the end: for
                // "_u1", both "name_u1" and "a_u1b" are removed.
                foreach (var pair in preferences.All)
                {
                    if (pair.Key.Contains(suffix))
                        keysForDelete.Add(pair.Key);
                }

                // All removals go through one editor and one Commit, so they are written together.
                var editor = preferences.Edit();
                foreach (var key in keysForDelete)
                {
                    editor.Remove(key);
                }

                editor.Commit();
            }
		}

		public sealed override void DeleteAllPreferences()
		{
            using (var preferences = this.CreatePreferences())
            {
                // The keys are copied into a list first, then removed one by one through a single
                // editor.
                var keys = preferences.All.Select(x => x.Key).ToList();

                var editor = preferences.Edit();
                foreach (var key in keys)
                {
                    editor.Remove(key);
                }

                editor.Commit();
            }
		}
	}
}
