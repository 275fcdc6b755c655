/*
 * Marks a class with a single integer version; it can appear once per class and isn't inherited.
 */
using System;
using Events.IOC;

namespace Events.Plugins.PushNotifications
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    sealed class MigrationAttribute : Attribute
    {
        public MigrationAttribute(int version)
        {
            Version = version;
        }

        public int Version { get; }
    }
}
