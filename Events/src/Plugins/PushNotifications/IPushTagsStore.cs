/*
 * Lists registered push tags read-only; changes go through the editor that Edit returns, which is
 * IDisposable and so fits a using block.
 */
using System;
using System.Collections.Generic;

namespace Events.Plugins.PushNotifications
{
    public interface IPushTagsStore
    {
        IReadOnlyList<PushTag> RegisteredTags { get; }

        IPushTagsStoreEditor Edit();
    }

    public interface IPushTagsStoreEditor : IDisposable
    {
        void Add(PushTag tag);
        void Remove(PushTag tag);
    }
}
