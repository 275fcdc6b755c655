// Stand-in for MvvmCross 4's DownloadCache plugin (MvvmCross.Plugins.DownloadCache).
//
// Files are downloaded over HTTP (through the process's default proxy) into a folder of the file store and kept
// in a JSON index "<cacheName>_CacheIndex.txt" in that folder, at most maxFiles files of at most maxFileAge.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.File;
using Newtonsoft.Json;

namespace MvvmCross.Plugins.DownloadCache
{
	public interface IMvxFileDownloadCache
	{
		void RequestLocalFilePath(string httpSource, Action<string> success, Action<Exception> error);
		void Clear(string httpSource);
		void ClearAll();
	}

	public interface IMvxImageCache<T>
	{
		Task<T> RequestImage(string url);
	}

	public class MvxFileDownloadCache : IMvxFileDownloadCache
	{
		public class Entry
		{
			public string HttpSource { get; set; }
			public string DownloadedPath { get; set; }
			public DateTime WhenDownloadedUtc { get; set; }
			public DateTime WhenLastAccessedUtc { get; set; }
		}

		private static readonly HttpClient Client = new HttpClient();

		private readonly string _cacheFolder;
		private readonly string _indexPath;
		private readonly int _maxFiles;
		private readonly TimeSpan _maxFileAge;
		private readonly IMvxFileStore _fileStore;
		private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();
		private readonly Dictionary<string, Task<string>> _downloads = new Dictionary<string, Task<string>>();

		/// <summary>
		/// Reads the index left by an earlier run (or seeded by the app), keeping the entries whose file is still
		/// there and not too old.
		/// </summary>
		public MvxFileDownloadCache(string cacheName, string cacheFolder, int maxFiles, TimeSpan maxFileAge)
		{
			_fileStore = Mvx.Resolve<IMvxFileStore>();
			_cacheFolder = cacheFolder;
			_maxFiles = maxFiles;
			_maxFileAge = maxFileAge;
			_indexPath = _fileStore.PathCombine(cacheFolder, cacheName + "_CacheIndex.txt");
			_fileStore.EnsureFolderExists(cacheFolder);
			if (_fileStore.Exists(_indexPath))
			{
				string json = null;
				_fileStore.TryReadBinaryFile(_indexPath, stream =>
				{
					using (var reader = new System.IO.StreamReader(stream))
						json = reader.ReadToEnd();
					return true;
				});
				foreach (var entry in JsonConvert.DeserializeObject<List<Entry>>(json) ?? new List<Entry>())
				{
					if (IsUsable(entry) && !_entries.ContainsKey(entry.HttpSource))
						_entries[entry.HttpSource] = entry;
				}
			}
		}

		/// <summary>
		/// Gives the local path of the source, downloading it first when it is not cached (one download per source
		/// at a time). A source that is not an http(s) URL is already local and is given back as it is.
		/// </summary>
		public void RequestLocalFilePath(string httpSource, Action<string> success, Action<Exception> error)
		{
			if (!httpSource.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && !httpSource.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
			{
				success(httpSource);
				return;
			}
			Task<string> download;
			lock (_entries)
			{
				Entry entry;
				if (_entries.TryGetValue(httpSource, out entry) && IsUsable(entry))
				{
					entry.WhenLastAccessedUtc = DateTime.UtcNow;
					download = Task.FromResult(entry.DownloadedPath);
				}
				else if (!_downloads.TryGetValue(httpSource, out download))
				{
					download = _downloads[httpSource] = Task.Run(() => Download(httpSource));
				}
			}
			download.ContinueWith(t =>
			{
				if (t.IsFaulted)
					error(t.Exception.InnerException);
				else
					success(t.Result);
			}, TaskScheduler.Default);
		}

		public void Clear(string httpSource)
		{
			lock (_entries)
			{
				Entry entry;
				if (_entries.TryGetValue(httpSource, out entry))
				{
					Remove(entry);
					SaveIndex();
				}
			}
		}

		public void ClearAll()
		{
			lock (_entries)
			{
				foreach (var entry in _entries.Values.ToList())
					Remove(entry);
				SaveIndex();
			}
		}

		private async Task<string> Download(string httpSource)
		{
			try
			{
				var bytes = await Client.GetByteArrayAsync(httpSource).ConfigureAwait(false);
				var path = _fileStore.PathCombine(_cacheFolder, Guid.NewGuid().ToString("N"));
				_fileStore.WriteFile(path, bytes);
				lock (_entries)
				{
					Entry old;
					if (_entries.TryGetValue(httpSource, out old))
						Remove(old);
					var now = DateTime.UtcNow;
					_entries[httpSource] = new Entry { HttpSource = httpSource, DownloadedPath = path, WhenDownloadedUtc = now, WhenLastAccessedUtc = now };
					foreach (var extra in _entries.Values.OrderBy(e => e.WhenLastAccessedUtc).Take(Math.Max(0, _entries.Count - _maxFiles)).ToList())
						Remove(extra);
					SaveIndex();
				}
				return path;
			}
			finally
			{
				lock (_entries)
					_downloads.Remove(httpSource);
			}
		}

		private bool IsUsable(Entry entry)
		{
			return entry.HttpSource != null && DateTime.UtcNow - entry.WhenDownloadedUtc <= _maxFileAge && _fileStore.Exists(entry.DownloadedPath);
		}

		private void Remove(Entry entry)
		{
			_entries.Remove(entry.HttpSource);
			if (_fileStore.Exists(entry.DownloadedPath))
				_fileStore.DeleteFile(entry.DownloadedPath);
		}

		private void SaveIndex()
		{
			_fileStore.WriteFile(_indexPath, JsonConvert.SerializeObject(_entries.Values.ToList()));
		}
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		/// <summary>
		/// The platform's plugin registers the cache with its folder and limits.
		/// </summary>
		public void EnsureLoaded()
		{
			Mvx.Resolve<IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
		}
	}
}
