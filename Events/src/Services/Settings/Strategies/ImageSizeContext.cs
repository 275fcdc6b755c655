namespace Events.Services.Settings.Strategies
{
    /// <summary>
    /// Download priority of images by the size they are kept at, passed to
    /// ResourceLoader.AddResourceTask (lower values are loaded first).
    /// </summary>
    public static class ImageSizeContext
    {
        public const int Original = 3;
    }
}
