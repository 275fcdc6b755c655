/*
 * A bitmap drawable built from a local resource; the resource's Name is passed to the base
 * constructor as a file path.
 */
using Android.Graphics.Drawables;
using Android.Graphics;

namespace Events.Android.Graphics
{
    sealed class EVResourceDrawable : BitmapDrawable
    {
        public EVResourceDrawable(EVResource.LocalResource resource)
            : base(resource.Name)
        {

        }
    }
}
