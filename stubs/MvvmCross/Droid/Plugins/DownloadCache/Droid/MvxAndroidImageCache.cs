// Stand-in for MvvmCross 4's DownloadCache plugin on Android (MvvmCross.Plugins.DownloadCache.Droid): its
// configuration, images decoded from the download cache's files (kept in memory too), and the image helper
// image views use.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Graphics;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.File;

namespace MvvmCross.Plugins.DownloadCache.Droid
{
	public class MvxDownloadCacheConfiguration : IMvxPluginConfiguration
	{
		public MvxDownloadCacheConfiguration()
		{
			CacheName = "Pictures.MvvmCross";
			CacheFolderPath = "Pictures.MvvmCross";
			MaxFiles = 500;
			MaxFileAge = TimeSpan.FromDays(7);
			MaxInMemoryFiles = 30;
			MaxInMemoryBytes = 4000000;
			MaxConcurrentDownloads = 30;
			DisposeOnRemoveFromCache = true;
		}

		public string CacheName { get; set; }
		public string CacheFolderPath { get; set; }
		public int MaxFiles { get; set; }
		public TimeSpan MaxFileAge { get; set; }
		public int MaxInMemoryFiles { get; set; }
		public int MaxInMemoryBytes { get; set; }
		public int MaxConcurrentDownloads { get; set; }
		public bool DisposeOnRemoveFromCache { get; set; }
	}

	/// <summary>
	/// Bitmaps by URL: the file comes from the download cache and is decoded; the last MaxInMemoryFiles are kept.
	/// </summary>
	public class MvxAndroidImageCache : IMvxImageCache<Bitmap>
	{
		private readonly IMvxFileDownloadCache _fileDownloadCache;
		private readonly int _maxInMemoryFiles;
		private readonly LinkedList<KeyValuePair<string, Bitmap>> _inMemory = new LinkedList<KeyValuePair<string, Bitmap>>();

		public MvxAndroidImageCache(IMvxFileDownloadCache fileDownloadCache, int maxInMemoryFiles)
		{
			_fileDownloadCache = fileDownloadCache;
			_maxInMemoryFiles = maxInMemoryFiles;
		}

		public Task<Bitmap> RequestImage(string url)
		{
			lock (_inMemory)
			{
				for (var node = _inMemory.First; node != null; node = node.Next)
				{
					if (node.Value.Key == url)
					{
						_inMemory.Remove(node);
						_inMemory.AddFirst(node);
						return Task.FromResult(node.Value.Value);
					}
				}
			}
			var completion = new TaskCompletionSource<Bitmap>();
			_fileDownloadCache.RequestLocalFilePath(url, path =>
			{
				try
				{
					var bitmap = Decode(path);
					if (bitmap == null)
						throw new InvalidOperationException("Not an image: " + url);
					Remember(url, bitmap);
					completion.TrySetResult(bitmap);
				}
				catch (Exception exception)
				{
					completion.TrySetException(exception);
				}
			}, exception => completion.TrySetException(exception));
			return completion.Task;
		}

		/// <summary>
		/// A store path is read through the file store; a rooted one as it is.
		/// </summary>
		internal static Bitmap Decode(string path)
		{
			IMvxFileStore store;
			if (!System.IO.Path.IsPathRooted(path) && Mvx.TryResolve(out store))
				path = store.NativePath(path);
			return BitmapFactory.DecodeFile(path);
		}

		private void Remember(string url, Bitmap bitmap)
		{
			lock (_inMemory)
			{
				_inMemory.AddFirst(new KeyValuePair<string, Bitmap>(url, bitmap));
				while (_inMemory.Count > Math.Max(0, _maxInMemoryFiles))
					_inMemory.RemoveLast();
			}
		}
	}

	/// <summary>
	/// Follows ImageUrl: the default image first, then the image from the cache, or the error image when it fails.
	/// </summary>
	public class MvxAndroidImageHelper : IMvxImageHelper<Bitmap>, IMvxImageHelperPaths
	{
		private string _imageUrl;
		private bool _disposed;

		public string DefaultImagePath { get; set; }
		public string ErrorImagePath { get; set; }
		public event EventHandler<MvxValueEventArgs<Bitmap>> ImageChanged;

		public string ImageUrl
		{
			get { return _imageUrl; }
			set
			{
				if (_imageUrl == value)
					return;
				_imageUrl = value;
				Show(DefaultImagePath);
				if (string.IsNullOrEmpty(value))
					return;
				Mvx.Resolve<IMvxImageCache<Bitmap>>().RequestImage(value).ContinueWith(task =>
				{
					if (_imageUrl != value)
						return;
					if (task.IsFaulted)
					{
						MvxTrace.Warning("Image {0} not shown: {1}", value, task.Exception.InnerException?.Message);
						Show(ErrorImagePath);
					}
					else
					{
						Raise(task.Result);
					}
				}, TaskScheduler.Default);
			}
		}

		private void Show(string localPath)
		{
			Raise(string.IsNullOrEmpty(localPath) ? null : MvxAndroidImageCache.Decode(localPath));
		}

		private void Raise(Bitmap bitmap)
		{
			if (!_disposed)
				ImageChanged?.Invoke(this, new MvxValueEventArgs<Bitmap>(bitmap));
		}

		public void Dispose()
		{
			_disposed = true;
			ImageChanged = null;
		}
	}

	/// <summary>
	/// Registers the download cache (lazily: it needs the file store), the image cache and the image helper.
	/// </summary>
	public class Plugin : IMvxConfigurablePlugin
	{
		private MvxDownloadCacheConfiguration _configuration = new MvxDownloadCacheConfiguration();

		public void Configure(IMvxPluginConfiguration configuration)
		{
			if (configuration != null)
				_configuration = (MvxDownloadCacheConfiguration)configuration;
		}

		public void Load()
		{
			var configuration = _configuration;
			Mvx.RegisterSingleton<IMvxFileDownloadCache>(() => new MvxFileDownloadCache(configuration.CacheName, configuration.CacheFolderPath, configuration.MaxFiles, configuration.MaxFileAge));
			Mvx.RegisterSingleton<IMvxImageCache<Bitmap>>(() => new MvxAndroidImageCache(Mvx.Resolve<IMvxFileDownloadCache>(), configuration.MaxInMemoryFiles));
			Mvx.RegisterType<IMvxImageHelper<Bitmap>>(() => new MvxAndroidImageHelper());
		}
	}
}
