/*
 * Process-wide store that saves bitmaps as JPEG files in the app cache directory and reads them
 * back by key, with each key used as a file name under that directory. Contains answers from an
 * in-memory list of cached file paths, which is reloaded from disk lazily after a write marks it
 * stale. Reading and writing bitmap files take the same lock, so a decode never overlaps a file
 * being written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Events.Android.Utils
{
  public sealed class DiskCache
  {
    private const string Tag = "DiskCache";
    /// <summary>
    /// The instance is created with the application context on the first access to Instance, and
    /// not before.
    /// </summary>
    private static readonly Lazy<DiskCache> _instanceHodler = new Lazy<DiskCache>(Creator, isThreadSafe: true);
    private readonly List<string> _cached = new List<string>();
    private readonly Context _context;
    private readonly string _cachePath;
    private readonly Queue<Task> _tasks = new Queue<Task>();
    readonly TaskFactory _factory = new TaskFactory(new LimitedConcurrencyLevelTaskScheduler(1));

    /// <summary>
    /// PutBitmap clears this flag and only InvalidateCacheCahce sets it again, so the next Contains
    /// after a write rescans the directory.
    /// </summary>
    private volatile bool _isCacheCacheValid;
    private object _syncContext = new object();

    private DiskCache(Context context)
    {
      _context = context;
      _cachePath = _context.CacheDir.AbsolutePath;
    }

    public static DiskCache Instance
    {
      get { return _instanceHodler.Value; }
    }

    private static DiskCache Creator()
    {
      return new DiskCache(global::Android.App.Application.Context);
    }

    public bool Contains(string key)
    {
      if (!_isCacheCacheValid)
        InvalidateCacheCahce();

      bool result;
      var path = GetPath(key);
      lock (_cached)
      {
        result = _cached.Contains(path);
      }
      return result;
    }

    private void InvalidateCacheCahce()
    {
      lock (_cached)
      {
        _cached.Clear();
        // Directory.GetFiles returns full paths, which match what GetPath builds from the absolute
        // cache path.
        _cached.AddRange(Directory.GetFiles(_cachePath));
        _isCacheCacheValid = true;
      }
    }

    public Bitmap _GetBitmap(string key)
    {
      var path = GetPath(key);

      Log.Debug(Tag, "GetBitmapAsync {0}", path);

      Bitmap result;
      lock (_syncContext)
      {
        // BitmapFactory.DecodeFile returns null when the file is missing or cannot be decoded.
        result = BitmapFactory.DecodeFile(path);
      }
      return result;
    }

    public async Task<bool> PutBitmapAsync(string key, Bitmap bitmap)
    {
      // Runs PutBitmap through a task factory whose scheduler is created with a limit of one.
      return await _factory.StartNew(
        () => PutBitmap(key, bitmap));
    }

    public bool PutBitmap(string key, Bitmap bitmap)
    {
      var path = GetPath(key);
      Log.Debug(Tag, "PutBitmap {0}", path);
      bool saveResult;
      lock (_syncContext)
      {
        using (var stream = File.Open(path, FileMode.Create))
        {
          // JPEG at quality 90 keeps no transparency, and FileMode.Create truncates any existing
          // file for the same key.
          saveResult = bitmap.Compress(Bitmap.CompressFormat.Jpeg, 90, stream);
          Log.Debug(Tag, "PutBitmap {0} successed={1}", path, saveResult);
        }
      }

      // Marked stale even when Compress fails, because the file was created or truncated either
      // way.
      _isCacheCacheValid = false;
      return saveResult;
    }

    private string GetPath(string key)
    {
      return System.IO.Path.Combine(_cachePath, key);
    }

    private void Start()
    {
      var looper = new Thread(Loop);
      looper.Start();
    }

    private void Loop()
    {
    }
  }
}
