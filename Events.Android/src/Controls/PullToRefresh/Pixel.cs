/*
 * Wraps an integer and the app resources; ToDp multiplies the integer by the display density and
 * adds 0.5.
 */
using Android.Content.Res;

namespace Events.Android.Controls.PullToRefresh
{
    public class Pixel
    {
        private readonly int _value;
        private readonly Resources _resources;

        public Pixel(int value, Resources resources)
        {
            _value = value;
            _resources = resources;
        }

        public float ToDp()
        {
            // Example: 10 at density 2.0 gives 20.5, which an integer cast would round to 21.
            return _value * _resources.DisplayMetrics.Density + 0.5f;
        }
    }
}
