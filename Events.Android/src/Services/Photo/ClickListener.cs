/*
 * Turns a tap in the photo source dialog into a JPEG file that completes the task PhotoSelect
 * returned. A gallery pick is copied to a temporary file so its EXIF can be read by path. A camera
 * shot is written by the camera app into a shared file, after runtime permissions are asked. Both
 * paths decode a bitmap and go through CompressAsync, which re-encodes it at the given quality,
 * copies selected EXIF tags and completes the task with a PhotoFile. Failures fault the task and
 * refused permissions cancel it.
 */
using System;
using System.Linq;
using Android.Content;
using System.Threading.Tasks;
using System.IO;
using System.Runtime.CompilerServices;
using Events.Android.Navigation;
using Java.Interop;
using Android.App;
using Java.IO;
using Android.Media;
using Android.Provider;
using Android.Graphics;
using Events.Android.App.Permissions;
using Events.Android.Permissions;
using static Events.Android.Permissions.Permissions;

namespace Events.Android.Services.Photo
{
	/// <summary>
	/// Shares its task source with DialogCancelListener, so each completion here uses a TrySet call
	/// and whichever listener finishes first wins.
	/// </summary>
	internal sealed class ClickListener : Java.Lang.Object, global::Android.Content.IDialogInterfaceOnClickListener
	{
		private readonly TaskCompletionSource<IDisposablePhoto> _taskSource;
		private readonly Context _context;
		private readonly int _photoQuality;

		public ClickListener(Context context, TaskCompletionSource<IDisposablePhoto> taskSource, int photoQuality)
		{
			_taskSource = taskSource;
			_context = context;
			_photoQuality = photoQuality;
		}

		#region IDialogInterfaceOnClickListener implementation

		/// <summary>
		/// which is the tapped position in the array built from SelectItem.All, so it is matched
		/// against each item's Id; any other position leaves the task pending.
		/// </summary>
		public void OnClick(IDialogInterface dialog, int which)
		{
			if (SelectItem.Gallery.Id.Equals(which))
			{
				SelectFromGallery();
			}
			else if (SelectItem.Camera.Id.Equals(which))
			{
				SelectFromCamera();
			}
		}

		#endregion

		private Java.IO.File CreateTempFile()
		{
			var testFileName = Guid.NewGuid() + "-";
			return Java.IO.File.CreateTempFile(testFileName, ".photo");
		}

		private Java.IO.File CreatePhotoFile()
			=> Java.IO.File.CreateTempFile("photo", ".jpg");

		/// <summary>
		/// async void, so no caller sees its exceptions; the outer catch routes every failure into
		/// the task.
		/// </summary>
		private async void SelectFromGallery()
		{
			var photo = CreateTempFile();
			try
			{
				var result = await LaunchActivityForResult(() => new Intent(Intent.ActionGetContent).SetType("image/*")).ConfigureAwait(false);
				// A byte-for-byte copy, because the decoded bitmap carries no EXIF and
				// ExifInterface is opened here by file path.
				using (var inputStream = _context.ContentResolver.OpenInputStream(result.Data))
				using (var outputStream = new FileStream(photo.AbsolutePath, FileMode.Create))
				{
					await inputStream.CopyToAsync(outputStream).ConfigureAwait(false);
				}
				try
				{
					var origBitmap = await _context.ContentResolver.LoadBitmapAsync(result.Data).ConfigureAwait(false);
					var origExif = new ExifInterface(photo.AbsolutePath);
					await CompressAsync(origBitmap, origExif).ConfigureAwait(false);
				}
				catch
				{
					// do not remove the catched file
					photo = null;
					// With photo cleared just above, the finally keeps the copy when decoding or
					// compressing fails, while launch or copy failures and success end with the
					// copy deleted; the outer catch then faults the task.
					throw;
				}
			}
			catch (Exception e)
			{
				_taskSource.TrySetException(e);
			}
			finally
			{
				if (photo != null)
				{
					photo.Delete();
				}
			}
		}

		private async void SelectFromCamera()
		{
			try
			{
				var permissionRequestCompletionSource = new TaskCompletionSource<bool>();

				EventHandler<PermissionsRequestResultEventArgs> resultCallback = (sender, e) =>
				{
					permissionRequestCompletionSource.SetResult(e.Results.All(p => p.Value == global::Android.Content.PM.Permission.Granted));
				};

				// Permissions are asked only when the context both raises result events and is an
				// Activity that can show alerts and issue requests.
				var permissionRequestResultSource = _context as IPermissionsRequestResultSource;
				var currentActivity = _context as Activity;
				var permissionRequested = false;

				if (permissionRequestResultSource != null && currentActivity != null)
				{
					var anyPermissionWasDenied = false;

					// RejectReRequestExplained first awaits an alert with the permission's
					// message; any state other than Requested or DontRequest marks the set as
					// still needing a request.
					foreach (var requestedRuntimePermission in RequestedRuntimePermission.All)
					{
						var permissionStatus = RequestPermissionStatus(requestedRuntimePermission);

						if (permissionStatus == RequestPermissionViewState.RejectReRequestExplained)
						{
							await currentActivity.ShowAlertAsync(requestedRuntimePermission.Message);
						}

						if (permissionStatus != RequestPermissionViewState.Requested
							&& permissionStatus != RequestPermissionViewState.DontRequest)
						{
							anyPermissionWasDenied = true;
						}
					}

					// The handler is subscribed before the request goes out so no result is
					// missed, and the full AllPermissions set is requested.
					if (anyPermissionWasDenied)
					{
						// register to get result events
						permissionRequestResultSource.PermissionsRequestResultReceived += resultCallback;

						// issue the requests
						RequestPermissions(currentActivity, RequestedRuntimePermission.AllPermissions);
						permissionRequested = true;
					}
				}

				// The && leaves the permission task unawaited when no request was issued, since
				// nothing would complete it then; photoGranted is true only when a request went
				// out in this call and every result was Granted, otherwise the task is canceled.
				var photoGranted = permissionRequested && await permissionRequestCompletionSource.Task;

				if (photoGranted)
				{
					// In the folder LocalFileProvider shares, handed over as Camera does.
					var camera = new Camera(_context);
					// Kept on failure like the gallery copy and deleted after success; a failed
					// delete is only traced.
					var photo = camera.TemporaryFile();
					try
					{
						// The camera app writes straight into photo through ExtraOutput, by the
						// content URI it is granted to write, so its result intent is not used.
						await LaunchActivityForResult(() => camera.CameraIntent(camera.ContentUri(photo)));
						var origBitmap = await BitmapFactory.DecodeFileAsync(photo.AbsolutePath);
						var origExif = new ExifInterface(photo.AbsolutePath);
						await CompressAsync(origBitmap, origExif).ConfigureAwait(false);
					}
					catch
					{
						// do not remove the catched file
						photo = null;
						throw;
					}
					finally
					{
						if (photo != null)
						{
							if (photo.Exists() && !photo.Delete())
							{
								this.TraceError(() => $"Can't delete temporary file: {photo.AbsolutePath}");
							}
						}
					}
				}
				else
				{
					_taskSource.TrySetCanceled();
				}

				if (permissionRequested)
				{
					// deregister
					permissionRequestResultSource.PermissionsRequestResultReceived -= resultCallback;
				}
			}
			catch (Exception e)
			{
				_taskSource.TrySetException(e);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private async Task<Intent> LaunchActivityForResult(Func<Intent> launcher)
		{
			var result = await new ActivityLauncher()
				.StartActivityForResult(launcher)
				.ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// If encoding or the EXIF copy throws, the new JPEG is deleted and the exception reaches
		/// the caller's catch, which faults the task.
		/// </summary>
		private async Task CompressAsync(Bitmap origBitmap, ExifInterface origExif)
		{
			var photoFile = CreatePhotoFile();
			var completed = false;
			try
			{
				using (var fs = new FileStream(photoFile.AbsolutePath, FileMode.OpenOrCreate))
				{
					await origBitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, _photoQuality, fs);
				}
				CopyExifData(photoFile.AbsolutePath, origExif);
				_taskSource.TrySetResult(new PhotoFile(photoFile.AbsolutePath));
				// Set only after the result is handed over; from then on the PhotoFile owns the
				// file and deletes it on Dispose.
				completed = true;
			}
			finally
			{
				if (!completed)
				{
					photoFile.Delete();
				}
			}
		}

		/// <summary>
		/// Copies twelve tags to the file at filepath, each only when the source has it, so missing
		/// tags stay unset, and SaveAttributes writes them back. A source with Orientation but no
		/// GPS gives a JPEG with Orientation only.
		/// </summary>
		private void CopyExifData(string filepath, ExifInterface oldexif)
		{
			using (var newexif = new ExifInterface(filepath))
			{
				if (oldexif.GetAttribute(ExifInterface.TagMake) != null)
				{
					newexif.SetAttribute(ExifInterface.TagMake, oldexif.GetAttribute(ExifInterface.TagMake));
				}
				if (oldexif.GetAttribute(ExifInterface.TagModel) != null)
				{
					newexif.SetAttribute(ExifInterface.TagModel, oldexif.GetAttribute(ExifInterface.TagModel));
				}
				if (oldexif.GetAttribute(ExifInterface.TagOrientation) != null)
				{
					newexif.SetAttribute(ExifInterface.TagOrientation, oldexif.GetAttribute(ExifInterface.TagOrientation));
				}
				if (oldexif.GetAttribute(ExifInterface.TagWhiteBalance) != null)
				{
					newexif.SetAttribute(ExifInterface.TagWhiteBalance, oldexif.GetAttribute(ExifInterface.TagWhiteBalance));
				}
				if (oldexif.GetAttribute(ExifInterface.TagDatetime) != null)
				{
					newexif.SetAttribute(ExifInterface.TagDatetime, oldexif.GetAttribute(ExifInterface.TagDatetime));
				}
				if (oldexif.GetAttribute(ExifInterface.TagFlash) != null)
				{
					newexif.SetAttribute(ExifInterface.TagFlash, oldexif.GetAttribute(ExifInterface.TagFlash));
				}
				if (oldexif.GetAttribute(ExifInterface.TagGpsLatitude) != null)
				{
					newexif.SetAttribute(ExifInterface.TagGpsLatitude, oldexif.GetAttribute(ExifInterface.TagGpsLatitude));
				}
				if (oldexif.GetAttribute(ExifInterface.TagGpsLatitudeRef) != null)
				{
					newexif.SetAttribute(ExifInterface.TagGpsLatitudeRef, oldexif.GetAttribute(ExifInterface.TagGpsLatitudeRef));
				}
				if (oldexif.GetAttribute(ExifInterface.TagGpsLongitude) != null)
				{
					newexif.SetAttribute(ExifInterface.TagGpsLongitude, oldexif.GetAttribute(ExifInterface.TagGpsLongitude));
				}
				if (oldexif.GetAttribute(ExifInterface.TagGpsLongitudeRef) != null)
				{
					newexif.SetAttribute(ExifInterface.TagGpsLongitudeRef, oldexif.GetAttribute(ExifInterface.TagGpsLongitudeRef));
				}
				if (oldexif.GetAttribute(ExifInterface.TagImageLength) != null)
				{
					newexif.SetAttribute(ExifInterface.TagImageLength, oldexif.GetAttribute(ExifInterface.TagImageLength));
				}
				if (oldexif.GetAttribute(ExifInterface.TagImageWidth) != null)
				{
					newexif.SetAttribute(ExifInterface.TagImageWidth, oldexif.GetAttribute(ExifInterface.TagImageWidth));
				}
				newexif.SaveAttributes();
			}
		}
	}
}
