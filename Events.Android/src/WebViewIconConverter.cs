/*
 * Maps a WebViewImageType to an icon resource name for MvvmCross bindings, registered under the
 * converter name "WebViewIcon".
 */
using Events.Components.Impl;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;

namespace Events.Android
{
    [ValueConverter(Name)]
    public sealed class WebViewIconConverter : MvxValueConverter<WebViewImageType, string>
    {
        public const string Name = "WebViewIcon";

        protected override string Convert(WebViewImageType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case WebViewImageType.Menu:
                    return "ic_menu";
                case WebViewImageType.Back:
                    return "ic_up_caret";
                case WebViewImageType.Cancel:
                    return "ic_docs_cancel";
                // Any other value falls back to the Menu icon.
                default:
                    return "ic_menu";
            }
        }
    }
}
