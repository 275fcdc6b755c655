using System;

namespace Events.PlatformBridge
{
    /// <summary>
    /// Error and Success share values with Warning and Confirmation, so a switch cannot list both
    /// names.
    /// </summary>
    public enum MessageType : Int32
    {
        Info = 0,
        Warning = 1,
        Confirmation = 2,

        /// <summary>
        /// The names the Android toasts use for the same kinds.
        /// </summary>
        Error = Warning,
        Success = Confirmation
    }
}
