/*
 * Turns a resource name string coming from a binding into a Drawable. ResourceFromNameConverter
 * maps the name to an integer resource id, and that id is loaded from the current top activity's
 * application context.
 */
using System;
using Android.Graphics.Drawables;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid.Platform;

namespace Events.Android.ValuesConversion
{
    public class DrawableFromResourceNameConverter : MvxValueConverter<string, Drawable>
    {
        private const string Drawable = "drawable";

        protected override Drawable Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return DrawableCreator(value);
        }

        private static Drawable DrawableCreator(string resName)
        {
            // This is resolved again on every conversion, so a top activity must be current
            // whenever the binding converts a value.
            var context = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.ApplicationContext;

            var converter = new ResourceFromNameConverter();
            var id = (int)converter.Convert(resName, null, null, System.Globalization.CultureInfo.CurrentCulture);
            return context.Resources.GetDrawable(id);
        }
    }
}
