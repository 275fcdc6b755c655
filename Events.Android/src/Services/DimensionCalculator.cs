/*
 * Converts lengths between pixels, dp and physical units for the current display, and supplies the
 * schedule's pixel height per minute as an eagerly created singleton PPMProvider. Resources are
 * fetched once and reused. The per-minute height is read from a dimension resource once and cached
 * in a static field.
 */
using Android.App;
using Android.Content.Res;
using Android.Util;
using System;
using Events.Services.Schedule;
using Events.IOC;
using MvvmCross.Platform;

namespace Events.Android.Services
{
    [Implementation(Scope = Scope.Singleton,  Lazy = false)]
    public class DimensionCalculator : PPMProvider
    {
        [Obsolete("Use Mvx.Resolve<PPMProvider> instead")]
        public static DimensionCalculator Instance
        {
            // Resolves through the container and casts, so it works only while DimensionCalculator
            // is the registered PPMProvider.
            get { return (DimensionCalculator) Mvx.Resolve<PPMProvider>(); }
        }

        public DimensionCalculator()
            : base()
        {
        }
        /// <summary>
        /// Pixel height of one schedule minute; -1 means not yet read.
        /// </summary>
        private static float PIM = -1f;

        private readonly Object _resInitCtx = new Object();
        private volatile Resources _res = null;

        private Resources Resources
        {
            get
            {
                // Double-checked locking; _res is volatile, so a reference set under the lock is
                // seen by threads that skip the lock.
                if (_res != null)
                    return _res;

                lock(_resInitCtx)
                {
                    if(_res == null)
                    {
                        _res = Application.Context.Resources;
                    }
                }
                return _res;
            }
        }

        public int DpFromPixels(float pixel)
        {
            DisplayMetrics displayMetrics = Application.Context.Resources.DisplayMetrics;
            // Divides by the horizontal physical DPI over 160: 320 px at an Xdpi of 320 gives 160
            // dp.
            int dp = (int)System.Math.Round((pixel / (displayMetrics.Xdpi / 160f)));
            return dp;
        }

        public float PixelsFromDP(float dp)
        {
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, this.Resources.DisplayMetrics);
        }

        public float PixelsFromCentimeters(float centimeters)
        {
            // ApplyDimension has a millimetre unit, so centimetres are multiplied by ten first: 2
            // cm becomes 20 mm.
            return TypedValue.ApplyDimension(ComplexUnitType.Mm, centimeters * 10f, this.Resources.DisplayMetrics);
        }

        public float DPInMinute
        {
            // Rounded to whole dp through DpFromPixels.
            get { return DpFromPixels(PixelsInMinute); }
        }

        public float PixelsInMinute
        {
            get
            {
                if (DimensionCalculator.PIM < 0)
                {
                    var value = Application.Context.Resources.GetDimension(Resource.Dimension.schedule_event_1_minute_height);
					global::Android.Util.Log.Debug("DimensionCalculator", string.Format("DP in minute = {0}", value));
					// Truncated to a whole pixel before caching.
					DimensionCalculator.PIM = (int)value;
                }

                return DimensionCalculator.PIM;
            }
        }

        public int HeaderHeight
        {
            get
            {
                return 0;
            }
        }
    }
}
