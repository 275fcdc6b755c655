namespace Events.Utils
{
    /// <summary>
    /// Registered by App as a lazy singleton; no caller reads a member of it yet.
    /// </summary>
    public sealed class ResourceHelper
    {
        public ResourceHelper()
        {
        }
    }
}
