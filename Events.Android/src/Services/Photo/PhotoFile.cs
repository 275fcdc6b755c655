/*
 * Wraps the path of a finished photo and deletes that file on Dispose, after which File throws.
 */
using System;
using System.IO;

namespace Events.Android.Services.Photo
{
	internal sealed class PhotoFile : IDisposablePhoto
	{
		public static readonly PhotoFile Empty = new PhotoFile(string.Empty);

		private readonly string _file;

		private bool _disposed;

		public PhotoFile(string file)
		{
			_file = file;
		}

		#region IPhoto implementation

		public string File
		{
			get
			{
				if (_disposed)
				{
					throw new ObjectDisposedException("File removed");
				}
				return _file;
			}
		}

		private void Dispose (bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					// File is read before _disposed is set, so the getter does not throw here; a
					// second Dispose does nothing.
					System.IO.File.Delete(File);
				}
				_disposed = true;
			}
		}

		#endregion

		#region IDisposable implementation

		public void Dispose()
		{
			Dispose(true);
		}

		#endregion
	}
}
