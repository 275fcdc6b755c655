/*
 * Reports Android as the current platform through IPlatformInfo.
 */
namespace Events.Android.PlatformBridge
{
    using Events.PlatformBridge;

    internal sealed class PlatformInfo : IPlatformInfo
    {
        public PlatformInfo()
        {}

        public PlatformType Platform
        {
            get { return PlatformType.Android; }
        }
    }
}
