/*
 * Declares a non-exported FileProvider that can grant URI permissions, with its shareable paths
 * taken from the camera_file_provider XML resource. It also exposes the matching authority string
 * for building content URIs at runtime.
 */
using Android.App;
using Android.Content;
using Android.Runtime;

using Android.Support.V4.Content;

namespace Events.Android.App.ContentProviders
{
    [ContentProvider(new[] { "@PACKAGE_NAME@.file" }, Exported = false, GrantUriPermissions = true)]
    [MetaData("android.support.FILE_PROVIDER_PATHS", Resource = "@xml/camera_file_provider")]
    public sealed class LocalFileProvider : FileProvider
    {
        public LocalFileProvider() { }

        public LocalFileProvider(System.IntPtr handle, JniHandleOwnership owner) : base(handle, owner) { }

        public static string Authority
        {
            get
            {
                // Must match the authority in the attribute. For example, package "my.app" gives
                // "my.app.file".
                return string.Format("{0}.file", Application.Context.PackageName);
            }
        }
    }
}
