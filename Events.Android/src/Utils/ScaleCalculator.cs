/*
 * Fits a bitmap into a target box by comparing aspect angles, and picks a power-of-two decode
 * sample size for a target Dimension.
 */
using System;
using Android.Graphics;

namespace Events.Android.Utils
{
    internal sealed class ScaleCalculator
    {
        private const string LTAG = "ScaleCalculator";

        public ScaleCalculator() { }

        public static Dimension ScaledDimensions(Bitmap source, Dimension dst)
        {
            // Comparing the arctangents of height/width compares aspect ratios; the larger angle
            // belongs to the taller shape.
            var srcAtan = Math.Atan((double) source.Height/source.Width);
            var dstAtan = Math.Atan((double) dst.Height / dst.Width);

            var dsti = dst.Clone(); 
                           
            // Source 200x400 (w x h) into a 100x100 box: the source is taller, so scale is 100/400
            // = 0.25, and the result is 50x100.
            var scale = srcAtan > dstAtan  
              ? dst.Height / source.Height
              : dst.Width / source.Width;

            if (scale < 1 && srcAtan > dstAtan)
            {
              dsti.Width = source.Width*scale;
              return dsti;
            }

            if (srcAtan <= dstAtan)
            {
              dsti.Height = source.Height * scale;
              return dsti;
            }

            // Reached only when the source is taller and would need enlarging (scale of 1 or
            // more).
            return Dimension.Empty;
        }


        public static int CalculateInSampleSize(BitmapFactory.Options options, Dimension dim)
        {
            int height = options.OutHeight, width = options.OutWidth;
            int desiredSampleSize = 1;
            // Needs no subsampling when both sides already fit; otherwise the loop doubles the
            // same way as BitmapUtils.CalculateInSampleSize.
            if (height <= dim.Height && width <= dim.Width)
            {
              return desiredSampleSize;
            }
            var halfHeight = height / 2;
            var halfWidth = width / 2;
            while ((halfHeight / desiredSampleSize) > dim.Height
                   && (halfWidth / desiredSampleSize) > dim.Width)
            {
              desiredSampleSize *= 2;
            }
            return desiredSampleSize;
        }
    }
}
