/*
 * Backs the push tag store with private Android shared preferences: the tags are kept as one
 * serialized string and the schema version as an integer. Each write opens its own editor and
 * commits it synchronously, so tags and schema version are saved separately.
 */
using Android.Content;
using Events.Plugins.PushNotifications;

namespace Events.Android.Plugins.PushNotifications
{
    public class PushTagsStoreEditor : PushTagsStoreEditorBase
    {
        private const string SharedPreferencesName = "__pushTagsStore_sharedPreferencesName";
        private const string RegisteredTagsPreferencesKey = "__pushTagsStore_registeredTagsPreferencesKey";
        private const string SchemaKey = "schema_version";

        private readonly ISharedPreferences _sharedPreferences;

        public PushTagsStoreEditor(Context context)
        {
            _sharedPreferences = context.GetSharedPreferences(SharedPreferencesName, FileCreationMode.Private);
        }

        protected override string ReadSerializedTags()
        {
            // Returns an empty string when no tags have been written yet.
            return _sharedPreferences.GetString(RegisteredTagsPreferencesKey, string.Empty);
        }

        protected override void WriteSerializedTags(string serializedTags)
        {
            using (var editor = _sharedPreferences.Edit())
            {
                editor.PutString(RegisteredTagsPreferencesKey, serializedTags);
                editor.Commit();
            }
        }

        protected override int SchemaVersion
        {
            // Reads as 0 until a version has been stored.
            get => _sharedPreferences.GetInt(SchemaKey, 0);
            set
            {
                using (var editor = _sharedPreferences.Edit())
                {
                    editor.PutInt(SchemaKey, value);
                    editor.Commit();
                }
            }
        }
    }
}
