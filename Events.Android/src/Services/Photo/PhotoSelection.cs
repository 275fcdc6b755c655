using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;

namespace Events.Android.Services.Photo
{
	/// <summary>
	/// A photo the user picked (from the camera or the gallery); disposing it releases the photo.
	/// </summary>
	internal sealed class PhotoSelection : IDisposable
	{
		public PhotoSelection(IDisposablePhoto photo)
		{
			Photo = photo;
		}

		public IDisposablePhoto Photo { get; }

		public void Dispose()
		{
			Photo.Dispose();
		}
	}

	internal static class PhotoSelectionExtensions
	{
		/// <summary>
		/// Lets the user pick a photo at full quality; null when the user cancels. The request tag
		/// names the copy GetLocalUriAsync keeps.
		/// </summary>
		public static async Task<PhotoSelection> SelectImageAsync(this Activity activity, string requestTag)
		{
			try
			{
				var photo = await new PhotoSelect(activity).SelectAsync(100).ConfigureAwait(false);
				return photo == null ? null : new PhotoSelection(new TaggedPhoto(photo, activity.CacheDir.AbsolutePath, requestTag));
			}
			catch (OperationCanceledException)
			{
				return null;
			}
		}

		/// <summary>
		/// The path of a copy of the photo in the app's cache, which stays after the photo is
		/// released; null when the photo has no file.
		/// </summary>
		public static Task<string> GetLocalUriAsync(this IDisposablePhoto photo)
		{
			var tagged = photo as TaggedPhoto;
			if (string.IsNullOrEmpty(photo.File) || !System.IO.File.Exists(photo.File))
				return Task.FromResult<string>(null);

			var copy = tagged != null
				? Path.Combine(tagged.CacheFolder, tagged.Tag + Path.GetExtension(photo.File))
				: Path.GetTempFileName();
			System.IO.File.Copy(photo.File, copy, true);
			return Task.FromResult(copy);
		}

		private sealed class TaggedPhoto : IDisposablePhoto
		{
			private readonly IDisposablePhoto _photo;

			public TaggedPhoto(IDisposablePhoto photo, string cacheFolder, string tag)
			{
				_photo = photo;
				CacheFolder = cacheFolder;
				Tag = tag;
			}

			public string CacheFolder { get; }

			public string Tag { get; }

			public string File => _photo.File;

			public void Dispose() => _photo.Dispose();
		}
	}
}
