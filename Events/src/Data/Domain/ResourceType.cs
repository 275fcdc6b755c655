namespace Events.Data.Domain
{
    /// <summary>
    /// Download priority of each kind of content image, passed to ResourceLoader.AddResourceTask:
    /// lower values are loaded first, so small list images come before large ones.
    /// </summary>
    public static class ResourceType
    {
        public const int ThumbnailImage = 1;
        public const int SessionThumbnailImage = 2;
        public const int Image = 3;
        public const int SessionLargeImage = 4;
        public const int HelpImages = 5;
    }
}
