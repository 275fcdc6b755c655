/*
 * Binding converter that puts a dashed underline span over the whole of a SpannableString and
 * returns that same instance. The stroke width, baseline offset, dash length and gap length are dp
 * defaults, turned into pixels with the app's display metrics on each call. A string parameter is
 * parsed as the underline color; any other parameter leaves it white.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    [ValueConverter("DashedUnderline")]
    public sealed class DashedUnderlineTextConverter : MvxValueConverter<SpannableString, SpannableString>
    {
        private static class Defaults
        {
            public static readonly int WidthDp = 1;
            public static readonly int BaselineOffsetDp = 5;
            public static readonly int DashDp = 4;
            public static readonly int GapDp = 4;
        }

        protected override SpannableString Convert(SpannableString value,
                                                    Type targetType,
                                                    object parameter,
                                                    CultureInfo culture)
        {
            var displayMetrics = Application.Context.Resources.DisplayMetrics;
            // Example: at density 2.0 the 5 dp offset becomes 10 px, and the 4 dp dash and gap
            // become 8 px each.
            var baselineOffset = TypedValue.ApplyDimension(ComplexUnitType.Dip, Defaults.BaselineOffsetDp, displayMetrics);
            var width = TypedValue.ApplyDimension(ComplexUnitType.Dip, Defaults.WidthDp, displayMetrics);
            var dashWidth = TypedValue.ApplyDimension(ComplexUnitType.Dip, Defaults.DashDp, displayMetrics);
            var gapWidth = TypedValue.ApplyDimension(ComplexUnitType.Dip, Defaults.GapDp, displayMetrics);
            // Phase 0 starts the pattern with a full dash at the left edge.
            var dashPath = new DashPathEffect(new float[] {
                dashWidth,
                gapWidth
            }, 0);
            Color color = Color.White;
            if (parameter is string)
            {
                // A string that Color.ParseColor cannot read makes the conversion throw.
                color = Color.ParseColor(parameter as string);
            }

            var span = new Controls.Span.DashedUnderlineSpan(color, dashPath)
            {
                StrokeWidth = width,
                BaselineOffset = baselineOffset
            };

            // The span covers the whole text and is set on the input object itself.
            // ExclusiveExclusive means text inserted at either end is not underlined.
            value.SetSpan(span, 0, value.Length(), SpanTypes.ExclusiveExclusive);

            return value;
        }
    }
}
