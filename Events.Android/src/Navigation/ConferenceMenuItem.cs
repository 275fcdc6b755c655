/*
 * Pairs a menu item type with any data object, both fixed at construction; it derives from
 * Java.Lang.Object so it can be passed to Android APIs that expect Java objects.
 */
using Java.Lang;

namespace Events.Android.Navigation
{
    sealed class ConferenceMenuItem : Object
    {
        private readonly ConferenceMenuItemType _itemType;
        private readonly object _data;

        public ConferenceMenuItem(ConferenceMenuItemType itemType, object data)
        {
            _itemType = itemType;
            _data = data;
        }

        public ConferenceMenuItemType ItemType
        {
            get { return _itemType; }
        }

        public object Data
        {
            get { return _data; }
        }

        public override string ToString()
        {
            return $"[ConferenceMenuItem: of type {_itemType}]";
        }
    }
}
