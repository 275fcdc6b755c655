/*
 * Binding converter from a selected flag to a row background color. True uses the color string in
 * the converter parameter when one is given, and otherwise the background_selected_list_item
 * resource. False always yields that resource color.
 */
using System;
using System.Globalization;

using Android.App;
using Android.Content;
using Android.Graphics;

using Events.Services;

using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid.Platform;

namespace Events.Android.ValuesConversion
{
    public class BackgroundSelectedListItemConverter : MvxValueConverter<bool, Color>
    {
        /// <summary>
        /// Resolved on first use, per converter instance, from the top activity's application
        /// context, which must exist by then.
        /// </summary>
        private readonly Lazy<Color> defaultBackgroundColor = new Lazy<Color>(GetDefaultBackgroundColor);

        public BackgroundSelectedListItemConverter()
        {
            
        }

        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
            {
                var color = defaultBackgroundColor.Value;
                try
                {
                    if (parameter != null)
                    {
                        string colorString = parameter.ToString();
                        // Color.ParseColor accepts forms such as "#RRGGBB" or "#AARRGGBB" and
                        // throws on strings it cannot parse.
                        color = Color.ParseColor(colorString);
                    }

                    return color;
                }
                catch (Exception e)
                {
                    Log.Error(this.GetType().ToString(), "value:{0} parameter:{1} e:{2}", value, parameter, e);
                    color = Color.White;
                    return color;
                }
            }
            return defaultBackgroundColor.Value;
        }

        static Color GetDefaultBackgroundColor()
        {
            var context = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.ApplicationContext;
            return context.Resources.GetColor(Resource.Color.background_selected_list_item);
        }
    }
}
