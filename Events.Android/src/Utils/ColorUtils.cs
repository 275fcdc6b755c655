/*
 * Colour helpers that change brightness through the HSV value or per-channel power curves, replace
 * alpha, and mix by alpha weight. Blend and BlendWithPercent share the private Blend, which raises
 * each normalised channel to a power and keeps the original alpha.
 */
using System;
using System.Linq;
using Android.Graphics;

namespace Events.Android.Utils
{
  public static class ColorUtils
  {
    public static Color Blend_Deprecated(this Color source)
    {
      var values = new byte[]
      {
        source.R,
        source.G,
        source.B
      };

      // Each channel goes through a fixed power curve and scale; the byte cast drops the fraction.
      var blended = values.Select(
        c => (byte) (Math.Pow(c, 1.41f)*0.103114211710613159116823351616607345827)
        ).ToArray();

      var result = Color.Rgb(blended[0], blended[1], blended[2]);

      return result;
    }

    public static Color WithAlpha(this Color source, byte alpha)
    {
      // Color is a struct, so this changes only the copy passed in and leaves the caller's value
      // unchanged.
      source.A = alpha;
      return source;
    }
    
    public static Color Blur(this Color self, float value)
            {
                // The amount is clamped to 0..1, so 0.25 scales the HSV value by 0.75 and anything
                // at or above 1 gives black.
                float temp = Math.Min(1, Math.Max(0, value));
                float[] hsv = new float[3];
                Color.ColorToHSV(self, hsv);
                hsv[2] = hsv[2] - (hsv[2] * temp);
                return Color.HSVToColor(hsv);
            }

            public static Color MixWith(this Color self, Color color)
            {
                // This colour's own alpha is its weight: alpha 255 returns its RGB, alpha 0
                // returns the other colour's RGB, and the result is built without an alpha
                // argument.
                float percent = self.A / 255f;
                byte r = (byte)((color.R * (1f - percent)) + (self.R * percent));
                byte g = (byte)((color.G * (1f - percent)) + (self.G * percent));
                byte b = (byte)((color.B * (1f - percent)) + (self.B * percent));
                return new Color(r, g, b);
            }

            public static Color Blend(this Color self)
            {
                return Blend(self, 0.5f);
            }

            public static Color BlendWithPercent(this Color color, float percent)
            {
                // Percent 0 gives power 1, which leaves channels unchanged, and percent 1 gives
                // 0.5, the same as Blend().
                float averagePower = percent * -0.5f + 1;

                return Blend(color, averagePower);
            }

            private static Color Blend(Color color, float power)
            {
                byte[] values = new[] { color.R, color.G, color.B };
                // Powers below 1 brighten a channel: 64 with power 0.5 becomes sqrt(64/255)*255,
                // about 127.
                int[] blended = values.Select(x => (int)((Math.Pow(x / 255f, power)) * 255)).ToArray();

                return new Color(blended[0], blended[1], blended[2], (int)color.A);
            }
    }
}
