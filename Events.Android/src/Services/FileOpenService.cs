/*
 * Opens a local file in another Android app, chosen by the file's MIME type. The type comes from
 * the file's extension through Android's MimeTypeMap. When no type is known, or no installed
 * activity can view it, a short toast is shown on the main thread instead. Otherwise the file is
 * first copied into the app's external files directory, and a view intent for that copy is started
 * from the current top activity.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Webkit;
using Android.Widget;
using Java.IO;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.File;
using System.IO;
using Events.Logging;
using Events.Services;

namespace Events.Android.Services
{
    public sealed class FileOpenService : Events.Services.IFileOpenService
	{
        private readonly IMvxAndroidCurrentTopActivity _topActivityProvider;
        private readonly IMvxFileStore _fileStore;
        private readonly ILogger _logger;

        public FileOpenService(
            IMvxAndroidCurrentTopActivity topActivityProvider,
            IMvxFileStore fileStore,
            ILogger logger)
		{
			_topActivityProvider = topActivityProvider;
            _fileStore = fileStore;
			_logger = logger;
		}

		public string GetMimeType(string extension)
		{
			// The extension arrives with its leading dot, as from Path.GetExtension: ".PDF"
			// becomes "pdf" before the lookup. A null or empty extension looks up null.
			return MimeTypeMap.Singleton.GetMimeTypeFromExtension(!string.IsNullOrEmpty(extension) ? extension.Substring(1).ToLowerInvariant() : null);
		}

		bool Events.Services.IFileOpenService.IsFileSupported(string fileName)
		{
			if (fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}

			String extension = System.IO.Path.GetExtension(fileName);
			string mimeType = GetMimeType(extension);

			// A file counts as supported only when the map returns a non-empty type; this check
			// does not look for an app that can open it.
			return !string.IsNullOrEmpty(mimeType);
		}

		void Events.Services.IFileOpenService.OpenFile(string fullPath, string name)
		{
			string filename = System.IO.Path.GetFileName(fullPath);
			string extension = System.IO.Path.GetExtension(filename);
			string mimeType = GetMimeType(extension);

            if (string.IsNullOrWhiteSpace(mimeType))
            {
                _logger.Debug("mime is null: break");
                this.ShowUnsupportedFileError();
                return;
            }

            // The copied file object is disposed when the method ends, after the intent has been
            // started.
            using (var file = this.CopyFile(fullPath))
            {
                using (var intent = new Intent(Intent.ActionView))
                {
                    intent.SetDataAndType(global::Android.Net.Uri.FromFile(file), mimeType);
                    intent.SetFlags(ActivityFlags.NewTask);

                    using (var pm = _topActivityProvider.Activity.ApplicationContext.PackageManager)
                    {
                        // ResolveActivity returns null when no installed activity handles the
                        // intent for this type.
                        var info = pm.ResolveActivity(intent, PackageInfoFlags.Activities);
                        if (info != null)
                        {
                            _logger.Debug("Found application for file: {0}", pm.GetApplicationLabel(info.ActivityInfo.ApplicationInfo));
                            info.Dispose();
                            _topActivityProvider.Activity.StartActivity(intent);
                        }
                        else
                        {
                            _logger.Debug("No application for file type {0} found", mimeType);
                            this.ShowUnsupportedFileError();
                        }
                    }
                }
            }
		}

        private void ShowUnsupportedFileError()
        {
            using (var handler = new global::Android.OS.Handler(global::Android.OS.Looper.MainLooper))
            {
                // Posting to the main looper lets the toast appear even when OpenFile runs on a
                // background thread; the zero delay just queues it.
                handler.PostDelayed(delegate
                {
                    Toast.MakeText(_topActivityProvider.Activity.ApplicationContext, Strings.Error_unsupportedFile, ToastLength.Short).Show();
                }, 0);
            }
        }

        private Java.IO.File CopyFile(string fullPath)
        {
            var filename = System.IO.Path.GetFileName(fullPath);
            // The copy keeps the source file name, so two files with the same name are copied to
            // the same destination path.
            var fileOut = System.IO.Path.Combine(_topActivityProvider.Activity.GetExternalFilesDir(null).AbsolutePath, filename);

            this._fileStore.TryReadBinaryFile(fullPath,
                @in =>
                {
                    // The source stream is copied to the destination in 4096-byte chunks inside
                    // the read callback, while the source is still open.
                    this._fileStore.WriteFile(fileOut, @out => @in.CopyTo(@out, 4096));
                    return true;
                });

            return new Java.IO.File(fileOut);
        }
    }
}
