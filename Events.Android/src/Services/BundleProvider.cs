/*
 * Maps bundle item names onto the app's Android assets: streams open through the asset manager,
 * URLs use the android_asset file scheme, and existence is checked through AssetsProvider.
 */
using System;
using System.IO;
using Android.App;
using Events.Android.PlatformBridge;
using Events.PlatformBridge;

namespace Events.Android.Services
{
    /// <summary>
    /// The app bundle of Android: the files shipped in the app's assets.
    /// </summary>
    internal sealed class BundleProvider : IBundleProvider
    {
        private const string AssetsUrl = "file:///android_asset/";

        public Stream OpenBundleItem(string name)
        {
            return Application.Context.Assets.Open(name);
        }

        public Uri BundleItemUrl(string name)
        {
            return new Uri(AssetsUrl + name.TrimStart('/'));
        }

        public bool CheckExists(string name)
        {
            var path = name.TrimStart('/');
            // Splits at the last slash, so "img/a/logo.png" checks "logo.png" in "img/a", while
            // "logo.png" gives -1 and checks the asset root.
            var separator = path.LastIndexOf('/');
            var dir = separator < 0 ? string.Empty : path.Substring(0, separator);
            return AssetsProvider.Instance.InAssets(dir, path.Substring(separator + 1));
        }
    }
}
