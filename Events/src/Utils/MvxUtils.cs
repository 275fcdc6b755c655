using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;

namespace Events.Utils
{
    /// <summary>
    /// IoC access that may be used before MvvmCross has started, e.g. from a push receiver.
    /// </summary>
    public static class MvxUtils
    {
        /// <summary>
        /// True once the IoC container exists.
        /// </summary>
        public static bool IsMvxInitialized
        {
            get { return MvxSingleton<IMvxIoCProvider>.Instance != null; }
        }

        /// <summary>
        /// Like Mvx.TryResolve, but gives false instead of failing while there is no container.
        /// </summary>
        public static bool SafeTryResolve<T>(out T resolved) where T : class
        {
            resolved = null;
            return IsMvxInitialized && Mvx.TryResolve(out resolved);
        }
    }
}
