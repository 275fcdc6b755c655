/*
 * Takes a photo with the system camera app and stores it in a new temporary file under the app's
 * private camera_files folder. TakePhoto creates the file and exposes it through a FileProvider
 * content URI. It then builds an image-capture intent that may write to that URI, awaits the
 * activity result and returns the file. On failure the file handle is released and the exception
 * is rethrown.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Provider;
using Android.Support.V4.Content;
using Events.Android.App.ContentProviders;
using Events.Android.Navigation;
using Java.IO;

namespace Events.Android.Services
{
    public sealed class Camera
    {
        private const string CameraFolderName = "camera_files";
        private readonly Context _context;
        private readonly ActivityLauncher _activityLauncher = new ActivityLauncher();

        public Camera(Context context)
        {
            _context = context;
        }

        internal File TemporaryFile()
        {
            using (var cameraFolder = new File(_context.FilesDir, CameraFolderName))
            {
                // Mkdirs is tried only when the folder is missing; a false result there means the
                // folder could not be created.
                if (!cameraFolder.Exists() && !cameraFolder.Mkdirs())
                    throw new global::System.IO.IOException("Can't create camera folder");
                // CreateTempFile inserts a unique part between "cam" and ".bitmap", so each call
                // gets a new empty file.
                return File.CreateTempFile("cam", ".bitmap", cameraFolder);
            }
        }

        internal Uri ContentUri(File file)
        {
            // Another app cannot write to a path in private storage, so it gets a content URI
            // under the LocalFileProvider authority instead.
            return FileProvider.GetUriForFile(_context, LocalFileProvider.Authority, file);
        }

        internal Intent CameraIntent(Uri outputUri)
        {
            var intent = new Intent(MediaStore.ActionImageCapture);
            // Without this grant the camera app would be refused write access to the content URI.
            intent.AddFlags(ActivityFlags.GrantWriteUriPermission);
            intent.PutExtra(MediaStore.ExtraOutput, outputUri);
            return intent;
        }

        public async Task<File> TakePhoto()
        {
            File temporaryFile = null;
            Uri contentUri = null;
            Intent intent = null, resultIntent = null;
            try
            {
                temporaryFile = TemporaryFile();
                contentUri = ContentUri(temporaryFile);
                intent = CameraIntent(contentUri);
                // The result intent is kept only so it can be disposed; the file is returned
                // whatever the camera app reported.
                resultIntent = await _activityLauncher.StartActivityForResult(intent).ConfigureAwait(false);
                return temporaryFile;
            }
            catch
            {
                temporaryFile?.Dispose();
                // A bare throw keeps the original stack trace.
                throw;
            }
            finally
            {
                // Disposing releases only the Java peer handle, while the file on disk is kept;
                // the returned File object stays usable for the caller.
                contentUri?.Dispose();
                intent?.Dispose();
                resultIntent?.Dispose();
            }
        }
    }
}
