/*
 * Checks whether a named file exists in an asset folder, caching each folder's listing after its
 * first lookup. One lazily created instance, built with thread safety, uses the application
 * context.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Events.Android.PlatformBridge
{
    public sealed class AssetsProvider
    {
        private readonly Context _context;

        private readonly Dictionary<string, List<string>> _assetsByFolder = new Dictionary<string, List<string>>();

        private AssetsProvider(Context context)
        {
            _context = context;
        }

        public static AssetsProvider Instance
        {
            get { return InstanceHolder.Value; }
        }

        private static AssetsProvider Creator()
        {
            return new AssetsProvider(Application.Context);
        }

        public bool InAssets(string dir, string name)
        {
            // A null dir is stored under the same key as an empty dir name.
            string key = dir ?? string.Empty;
            List<string> assets = null;
            lock (_assetsByFolder)
            {
                _assetsByFolder.TryGetValue(key, out assets);
            }

            if (assets == null)
            {
                // The listing runs outside the lock, so two threads may both list the same folder;
                // the ContainsKey check keeps the first result and drops the second.
                assets = _context.Assets.List(dir).ToList();
                lock (_assetsByFolder)
                {
                    if (!_assetsByFolder.ContainsKey(key))
                    {
                        _assetsByFolder.Add(key, assets);
                    }
                }
            }

            // Names are compared exactly, case-sensitively.
            return assets.Any(a => a == name);
        }

        private static readonly Lazy<AssetsProvider> InstanceHolder = new Lazy<AssetsProvider>(Creator, true);
    }
}
