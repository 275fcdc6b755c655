using System;

namespace Events.PlatformBridge
{
    public enum MessageType : Int32
    {
        Info = 0,
        Warning = 1,
        Confirmation = 2
    }
}
