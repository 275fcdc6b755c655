/*
 * Immutable carrier for one flag saying whether the first networking screen should be skipped.
 */
namespace Events.AppStartDelegates
{
    public sealed class BrandedHint
    {
        private readonly bool _ignoreFirstNetworkingScreen;
        
        public BrandedHint(bool ignoreFirstNetworkingScreen)
        {
            _ignoreFirstNetworkingScreen = ignoreFirstNetworkingScreen;
        }

        public bool IgnoreFirstNetworkingScreen
        {
            get { return _ignoreFirstNetworkingScreen; }
        }

        /// <summary>
        /// Shared instance with the flag off, so the first networking screen is not skipped.
        /// </summary>
        internal static readonly BrandedHint Default = new BrandedHint(false);
    }
}
