/*
 * Wraps a platform-specific image object so shared code can pass it around untyped.
 */
namespace Events.PlatformBridge
{
    public class Image
    {
        public Image(object rawImage)
        {
            RawImage = rawImage;
        }

        public object RawImage { get; }
    }
}
