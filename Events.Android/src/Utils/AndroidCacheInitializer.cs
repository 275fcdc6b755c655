/*
 * Seeds an app download cache from files bundled in the "initial_cache" asset folder. This runs on
 * first run, or after the app's version code rises above the one stored in private preferences.
 * InitializeCache copies every asset except the bundled index into the cache folder in parallel.
 * It then rewrites the index with absolute paths and fresh timestamps under the configured index
 * name, and only after that records the version. If the bundled index is missing, nothing is
 * copied and no version is stored, so the check repeats on the next call.
 */
using System.IO;
using System.Linq;

using Android.Content;
using Android.Content.Res;
using Android.OS;

using Events.IOC;

using MvvmCross.Plugins.DownloadCache;
using MvvmCross.Plugins.File;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

using Newtonsoft.Json;

using Math = System.Math;

namespace Events.Android.Utils
{
    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    internal class AndroidCacheInitializer : Events.Utils.ICacheInitializer
    {
        private const string PreferencesFilename = "AndroidCacheInitializer#preferences";
        private const string PreferencesCacheVersionKey = "AndroidCacheInitializer#cacheVersion";

        private const string AssetsInitialCacheFolder = "initial_cache";
        private const string AssetsIndexFile = "images_CacheIndex.txt";        

        private readonly AssetManager _assets;
        private readonly IMvxFileStore _fileStore;

        private readonly string _cacheDirectoryPath;
        private readonly string _indexFileName;

        public AndroidCacheInitializer(string cacheDirectoryPath, string indexName)
        {
            _assets = global::Android.App.Application.Context.Assets;
            _fileStore = Mvx.Resolve<IMvxFileStore>();

            _cacheDirectoryPath = cacheDirectoryPath;
            // With indexName "images", the written index is "images_CacheIndex.txt"; the bundled
            // index read from assets always has that fixed name, whatever indexName is.
            _indexFileName = string.Format("{0}_CacheIndex.txt", indexName);
        }

        public void InitializeCache()
        {
            // Created before the version check, so the cache folder exists even when no seeding
            // happens.
            _fileStore.EnsureFolderExists(_cacheDirectoryPath);

            if(IsOldCacheVersion())
            {
                string[] assetsFilePaths = _assets.List(AssetsInitialCacheFolder);

                // One worker per 32 files beyond the first, clamped to 1..4: 10 assets give 1, 100
                // give 99/32 = 3, and 200 give 4.
                int degreeOfParallelism = Math.Min(4, Math.Max((assetsFilePaths.Count() - 1) / 32, 1));
                
                if(assetsFilePaths.Contains(AssetsIndexFile))
                {
                    //parrallel extract cache files
                    assetsFilePaths
                        .Where(a => !AssetsIndexFile.Equals(a))
                        .AsParallel()
                        .WithDegreeOfParallelism(degreeOfParallelism)
                        .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                        .ForAll(asset =>
                        {
                            ExtractFile(asset);
                        });

                    // Runs after ForAll returns, so the index is written only once all files are
                    // copied; an exception during extraction skips both the index and the version
                    // save.
                    ProcessAndSaveIndex();

                    SaveCurrentCacheVersion();
                }
                else
                {
                    MvxTrace.Warning("No index file for initial cache found");
                }
            }
        }

        private ISharedPreferences Preferences
        {
            get
            {
                var context = global::Android.App.Application.Context;
                return context.GetSharedPreferences(PreferencesFilename, FileCreationMode.Private);
            }
        }

        private bool IsOldCacheVersion()
        {
            // A missing key reads as 0, so any positive version code counts as newer on the first
            // run.
            int pref_cacheVersion = Preferences.GetInt(PreferencesCacheVersionKey, 0);
            int currentcacheVersion = global::Android.App.Application.Context.PackageManager.GetPackageInfo(
                global::Android.App.Application.Context.PackageName, 0).VersionCode;

            return currentcacheVersion > pref_cacheVersion;
        }

        private void SaveCurrentCacheVersion()
        {
			int currentcacheVersion = global::Android.App.Application.Context.PackageManager.GetPackageInfo(
                global::Android.App.Application.Context.PackageName, 0).VersionCode;

            // Commit writes the value synchronously before returning.
            Preferences.Edit().PutInt(PreferencesCacheVersionKey, currentcacheVersion).Commit();
        }

        private void ProcessAndSaveIndex()
        {
            // Index file processing
            string jsonString;
            using(Stream assetStream = _assets.Open(Path.Combine(AssetsInitialCacheFolder, AssetsIndexFile)))
            {
                using(var sr = new StreamReader(assetStream))
                {
                    jsonString = sr.ReadToEnd();
                }
            }

            var list = new System.Collections.Generic.List<string>();
            var entries = JsonConvert.DeserializeObject<System.Collections.Generic.List<MvxFileDownloadCache.Entry>>(jsonString);

            string appCacheDirectory = _cacheDirectoryPath;
            System.DateTime now = System.DateTime.UtcNow;

            foreach(var entry in entries)
            {
                // Only the first entry for each HttpSource has its path and timestamps rewritten;
                // later ones with the same source are left as read but still written out.
                if(list.Contains(entry.HttpSource))
                {
                    continue;
                }

                list.Add(entry.HttpSource);

                // Joined onto the cache folder, so a relative path points at the extracted copy of
                // the file.
                entry.DownloadedPath = Path.Combine(appCacheDirectory, entry.DownloadedPath);
                entry.WhenDownloadedUtc = now;
                entry.WhenLastAccessedUtc = now;
            }

            _fileStore.WriteFile(Path.Combine(_cacheDirectoryPath, _indexFileName), JsonConvert.SerializeObject(entries));
        }

        private void ExtractFile(string assetFile)
        {
            string assetFilePath = Path.Combine(AssetsInitialCacheFolder, assetFile);
            // The file keeps its asset name directly in the cache folder, matching the paths
            // rewritten in the index.
            string destFilePath = Path.Combine(_cacheDirectoryPath, assetFile);

            using(Stream assetStream = _assets.Open(assetFilePath))
            {
                using(Stream destStrem = _fileStore.OpenWrite(destFilePath))
                {
                    assetStream.CopyTo(destStrem);
                }
            }
        }
    }
}
