/*
 * Two MvvmCross value converters turn a status integer into view visibility. One shows a view for
 * any status other than ContactNetworkingStatus.Default, and the other shows it only for Default.
 * The hidden state is Gone, so the view takes no layout space.
 */
using System;
using System.Globalization;

using Android.Views;

using Events.Domain.Entities;

using MvvmCross.Platform.Converters;
using Android.OS;
using Java.Util;
using Events.ValuesConversion;

namespace Events.Android.ValuesConversion
{
    [ValueConverter("NetworkingStatusVisibility")]
    public sealed class NetworkingStatusVisibility : MvxValueConverter<int, ViewStates>
    {
        protected override ViewStates Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != (int)ContactNetworkingStatus.Default ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    [ValueConverter("NetworkingStatusNotVisibility")]
    public sealed class NetworkingStatusNotVisibility : MvxValueConverter<int, ViewStates>
    {
        protected override ViewStates Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == (int)ContactNetworkingStatus.Default ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
