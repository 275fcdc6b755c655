    /*
     * Plugin entry point that registers the Android Google Maps implementation for IGoogleMapApp
     * in the MvvmCross container.
     */
    using MvvmCross.Platform;
    using Events.Plugins.GoogleMap;

namespace Events.Android.Plugins.GoogleMap
{
    public class Plugin : MvvmCross.Platform.Plugins.IMvxPlugin
    {
        public void Load()
        {
            Mvx.RegisterType<IGoogleMapApp, GoogleMapAndroid>();
        }
    }
}
