/*
 * Reads a display's size in pixels into a System.Drawing.Size, disposing the temporary Android
 * Point once X and Y are copied.
 */
using System.Drawing;

using Android.Support.V7.Widget.Helper;
using Android.Views;

namespace Events.Android.Misc
{
    static class DisplayExtension
    {
        public static Size Size(this Display self)
        {
            using (var point = new global::Android.Graphics.Point())
            {
                self.GetSize(point);
                return new Size(point.X, point.Y);
            }
        }
    }
}
