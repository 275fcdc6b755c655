/*
 * Keeps the registered push tags in memory as an immutable list and persists them as JSON through
 * read and write hooks that subclasses supply. Initialize loads the stored JSON, first running any
 * migration classes found in this assembly when the stored schema version is older, and must run
 * before any other member touches the list. Edit returns this same object, whose Add and Remove
 * swap the list under a lock, and disposing it writes the list back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;

namespace Events.Plugins.PushNotifications
{
  public abstract class PushTagsStoreEditorBase : IPushTagsStore, IPushTagsStoreEditor, IDisposable
  {
    private const int CurrentSchemaVersion = 1;
    private static readonly string KeySchemaVersion = $"{nameof(IPushTagsStore)}#SCHEMA_VERSION";

    private ImmutableList<PushTag> _registeredTags;
    private readonly object        _registeredTagsLock = new object();

    protected PushTagsStoreEditorBase()
    {
    }

    public void Initialize()
    {
      var serializedTags = ReadSerializedTags();

      var schemaVersion = SchemaVersion;
      if (schemaVersion < CurrentSchemaVersion)
      {
        // Migrations are found by reflection as types that carry MigrationAttribute and implement
        // IMigration, keyed by the attribute's Version; two types with the same Version make
        // ToDictionary throw.
        var migrations = typeof(PushTagsStoreEditorBase).GetTypeInfo().Assembly.GetTypes()
                                  .WithAttribute<MigrationAttribute>()
                                  .Inherits<IMigration>()
                                  .ToDictionary(
                                    t => t.GetCustomAttributes(typeof(MigrationAttribute), false)
                                          .Cast<MigrationAttribute>()
                                          .First()
                                          .Version,
                                    t => (Func<IMigration>)(() => (IMigration)Activator.CreateInstance(t)));

        // Applies the migrations for versions schemaVersion through CurrentSchemaVersion - 1 in
        // order, each rewriting the JSON text; stored version 0 runs only the version-0 migration,
        // and a version with no migration is dropped by the join.
        serializedTags = Enumerable.Range(schemaVersion, CurrentSchemaVersion - schemaVersion)
                                   .Join(migrations.AsEnumerable(), v => v, kv => kv.Key, (v, kv) => kv.Value)
                                   .Aggregate(serializedTags, (acc, f) => f().Apply(acc), _ => _);

        // Saving the migrated text together with the new version lets the next Initialize skip
        // migration.
        WriteSerializedTags(serializedTags);
        SchemaVersion = CurrentSchemaVersion;
      }

      // Null or empty stored text yields an empty list rather than a deserialization call.
      _registeredTags = !string.IsNullOrEmpty(serializedTags)
                          ? JsonConvert.DeserializeObject<List<PushTag>>(serializedTags).ToImmutableList()
                          : Enumerable.Empty<PushTag>().ToImmutableList();
    }

    protected abstract string ReadSerializedTags();
    protected abstract void   WriteSerializedTags(string serializedTags);

    protected abstract int SchemaVersion { get; set; }

    public IReadOnlyList<PushTag> RegisteredTags
    {
      get
      {
        // Callers get the current immutable snapshot; later edits replace the field, so a list
        // already returned never changes.
        lock (_registeredTagsLock)
        {
          return _registeredTags;
        }
      }
    }

    public IPushTagsStoreEditor Edit()
    {
      return this;
    }

    public void Add(PushTag tag)
    {
      MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, GetType().Name, () => $"Add tag: {tag}");
      lock (_registeredTagsLock)
      {
        // A tag with a non-null Unicity replaces an existing tag with the same Unicity, while a
        // null Unicity always appends.
        var replaced = tag.Unicity != null
                         ? _registeredTags.FirstOrDefault(rt => tag.Unicity == rt.Unicity)
                         : null;
        var tags = _registeredTags;
        if (replaced != null)
          tags = tags.Remove(replaced);
        _registeredTags = tags.Add(tag);
      }
    }

    public void Remove(PushTag tag)
    {
      MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, GetType().Name, () => $"Remove tag: {tag}");
      lock (_registeredTagsLock)
      {
        // Removes the first equal tag; a tag that isn't present leaves the list unchanged.
        _registeredTags = _registeredTags.Remove(tag);
      }
    }

    ~PushTagsStoreEditorBase()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      // Both explicit disposal and finalization persist the current tags, so changes made through
      // Edit() are saved when the editor is disposed.
      Commit();
    }

    private void Commit()
    {
      string serializedTags;
      lock (_registeredTagsLock)
      {
        serializedTags = JsonConvert.SerializeObject(_registeredTags.ToList());
      }

      WriteSerializedTags(serializedTags);
    }
  }
}
