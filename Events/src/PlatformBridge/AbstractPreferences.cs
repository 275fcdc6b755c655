/*
 * Base for platform key-value preference stores. Subclasses supply reading, writing and deleting,
 * while this class adds an indexer, a put overload that wraps a key and value, and a lookup that
 * falls back to a default. It also holds the current EVContext, set at construction and
 * replaceable through SwitchContext, which subclasses read through CurrentContext.
 */
namespace Events.PlatformBridge
{
    using global::System.Collections.Generic;
    using MvvmCross.Platform;

    public abstract class AbstractPreferences : IPreferences
    {
        /// <summary>
        /// Key names for global and per-feature preferences.
        /// </summary>
        public const string KeyApplicationId = "events.global.appId";
        public const string KeyAuthId = "events.global.authId";
        public const string KeyAuthType = "events.global.authType";
        public const string KeyUserName = "events.questions.userName";
        public const string KeyCurrentVersion = "events.global.versionCode";
        public const string KeyChatUserId = "events.global.chatUserId";
        public const string KeyNotFirstAppStart = "events.global.notFirstStart";

        /// <summary>
        /// Internal, so only this assembly can change the context. Later calls to the abstract
        /// members see the new context.
        /// </summary>
        internal void SwitchContext(EVContext context)
        {
            this.CurrentContext = context;
        }

        public Preference this[string index]
        {
            get
            {
                return GetPreference(index);
            }
        }

        protected AbstractPreferences(EVContext context)
        {
            this.CurrentContext = context;
        }

        protected EVContext CurrentContext
        {
            get;
            private set;
        }

        public abstract Preference GetPreference(string key);

        /// <summary>
        /// Wraps the key and value in a Preference and hands it to the subclass's protected
        /// PutPreference.
        /// </summary>
        public void PutPreference(string key, object value)
        {
            this.PutPreference(new Preference(key, value));
        }

        /// <summary>
        /// Returns a new preference carrying defaultValue when the stored one has no value. The
        /// default is not written to storage.
        /// </summary>
        public Preference GetPreference(string key, object defaultValue)
        {
            var preference = this.GetPreference(key);
            return preference.HasValue ? preference : new Preference(key, defaultValue);
        }

        protected abstract void PutPreference(Preference pref);

        protected Preference CreatePreference(string key, object value)
        {
            return new Preference(key, value);
        }

        public abstract void ClearPreferencesBySuffix(string suffix);

        public abstract void DeleteAllPreferences();

        public abstract void DeletePreference(string key);
    }
}
