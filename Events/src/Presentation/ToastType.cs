namespace Events.Presentation
{
    /// <summary>
    /// Visual kind of a toast message.
    /// </summary>
    public enum ToastType
    {
        Info,
        Warning,
        Confirmation,

        /// <summary>
        /// The names the Android toasts use for the same kinds.
        /// </summary>
        Routine = Info,
        Fail = Warning,
        Success = Confirmation,
        Short = Confirmation
    }
}
