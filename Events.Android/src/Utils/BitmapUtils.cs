/*
 * Computes a power-of-two decode sample size from the bounds already read into
 * BitmapFactory.Options.
 */
using Android.Graphics;

namespace Events.Android.Utils
{
    public static class BitmapUtils
    {
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            int height = options.OutHeight, width = options.OutWidth;
            int desiredSampleSize = 1;
            if (height > reqHeight || width > reqWidth)
            {
                var halfHeight = height/2;
                var halfWidth = width/2;
                // Doubles while both halved sides still exceed the request; 4000x3000 asked for
                // 1000x1000 gives 2, because at 2 the halved height 1500/2 = 750 no longer exceeds
                // 1000.
                while ((halfHeight/desiredSampleSize) > reqHeight
                       && (halfWidth/desiredSampleSize) > reqWidth)
                {
                    desiredSampleSize *= 2;
                }
            }
            return desiredSampleSize;
        }
    }
}
