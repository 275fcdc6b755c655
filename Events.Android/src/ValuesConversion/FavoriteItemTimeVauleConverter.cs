/*
 * Binding converter that turns a time string into styled text for a favorites item. The parameter
 * must be IntersectionFlags. Beginning and End choose which side of the '#' delimiter is dimmed to
 * white at alpha 178, and End also adds a trailing space that an intersection icon replaces. The
 * delimiter is swapped for a dash, one character for one, so indexes found before the swap still
 * hold.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Events.Android.Utils;
using Events.ValuesConversion;
using Events.ViewModels;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid;

namespace Events.Android.ValuesConversion
{
    [ValueConverter("FavoriteItemTime")]
    internal sealed class FavoriteItemTimeVauleConverter : MvxValueConverter<string, Java.Lang.ICharSequence>
    {
        private readonly IMvxAndroidGlobals _androidGlobals;
        private const char TimeStringDelimiter = '#';
        private const char TimeStringSeparator = '–';

        public FavoriteItemTimeVauleConverter(IMvxAndroidGlobals androidGlobals)
        {
            _androidGlobals = androidGlobals;
        }

        protected override Java.Lang.ICharSequence Convert(string value,
                                                           Type targetType,
                                                           object parameter,
                                                           CultureInfo culture)
        {
            // The parameter is required: anything other than IntersectionFlags leaves intFlag
            // null, and reading End then throws.
            var intFlag = parameter as IntersectionFlags;
            var text = intFlag.End ? value + " " : value;
            // The index is found before the replacement; the one-for-one swap keeps it valid in
            // replaced.
            var indexOfeDeim = text.IndexOf(TimeStringDelimiter);
            string replaced = text.Replace(TimeStringDelimiter.ToString(), char.ConvertFromUtf32(0x2013));
            var result = new SpannableString(replaced);
            // Without a delimiter nothing is dimmed, but the icon is still added when End is set.
            if (indexOfeDeim >= 0)
            {
                if (intFlag.Beginning)
                {
                    result.SetSpan(new ForegroundColorSpan(ColorUtils.WithAlpha(Color.White, 178)),
                                   0,
                                   indexOfeDeim,
                                   SpanTypes.ExclusiveExclusive);
                }

                // Example: value "10:00#11:30" with both flags gives text "10:00#11:30 " with the
                // delimiter at 5. The span from 0 to 5 is dimmed, the span from 6 to 11 is dimmed,
                // and the space at 11 to 12 becomes the icon.
                if (intFlag.End)
                {
                    result.SetSpan(new ForegroundColorSpan(ColorUtils.WithAlpha(Color.White, 178)),
                                   indexOfeDeim + 1,
                                   value.Length,
                                   SpanTypes.ExclusiveInclusive);
                }
            }
            if (intFlag.End)
            {
                // The icon replaces the last character, which is the added space whenever End is
                // set.
                result.SetSpan(new ImageSpan(_androidGlobals.ApplicationContext,
                                             Resource.Drawable.ic_intersection,
                                             SpanAlign.Bottom),
                               replaced.Length - 1,
                               replaced.Length,
                               SpanTypes.ExclusiveExclusive);
            }

            return result;
        }
    }
}
