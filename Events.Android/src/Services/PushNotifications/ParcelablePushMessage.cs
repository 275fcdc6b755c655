/*
 * Lets any supported push message travel as a Parcelable intent extra. The parcel starts with an
 * int type tag from _messageTypeMap, followed by the wrapped message's own Fill output. FromParcel
 * reads the tag, picks the matching parser from _parserMap and wraps its result again. Other calls
 * pass straight to the wrapped message.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Events.Android.Utils;
using Java.Interop;
using static System.Diagnostics.Debug;

namespace Events.Android.Services.PushNotifications
{
    internal sealed class ParcelablePushMessage : Java.Lang.Object, IParcelable, IPushMessage
    {
        private static readonly Dictionary<Type, int> _messageTypeMap = new Dictionary<Type, int>()
        {
            // don't change the type values, 
            // they're unambiguously related to the _parserMap values
            {typeof(ChatPushMessage), 1},
            {typeof(WebPushMessage), 2},
            {typeof(TextPushMessage), 3},
        };
        /// <summary>
        /// Each key here must be the value _messageTypeMap gives the type whose FromParcel it
        /// holds, or parcels decode as the wrong type.
        /// </summary>
        private static readonly Dictionary<int, Func<Parcel, IPushMessage>> _parserMap
            = new Dictionary<int, Func<Parcel, IPushMessage>>()
        {
            {1, ChatPushMessage.FromParcel},
            {2, WebPushMessage.FromParcel},
            {3, TextPushMessage.FromParcel}
        };

        private readonly IPushMessage _origin;
        private readonly int _type;

        public ParcelablePushMessage(IPushMessage origin)
        {
            // Unwrapping stores the innermost message, so wrapping a wrapper does not nest tags; a
            // type missing from the map throws.
            var t = Unwrap(origin);
            if (!_messageTypeMap.TryGetValue(t.GetType(), out _type))
            {
                throw new ArgumentException($"Unsopported message type: {t.GetType().FullName}");
            }
            _origin = t;
        }

        private static IPushMessage Unwrap(IPushMessage src)
        {
            return src.GetType() == typeof(ParcelablePushMessage) ? 
                Unwrap(((ParcelablePushMessage)src)._origin) : 
                src;
        }

        /// <summary>
        /// Writes no tag, unlike WriteToParcel.
        /// </summary>
        public void Fill(Parcel dest)
        {
            _origin.Fill(dest);
        }

        int IParcelable.DescribeContents() => 0;

        void IParcelable.WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteInt(_type);
            _origin.Fill(dest);
        }

        /// <summary>
        /// Exposes the creator as the static CREATOR field Android looks up to rebuild the object
        /// from a parcel.
        /// </summary>
        [ExportField("CREATOR")]
        public static IParcelableCreator Creator() => new GenericParcelableCreator<ParcelablePushMessage>(FromParcel);

        private static ParcelablePushMessage FromParcel(Parcel parcel)
        {
            // An unknown tag throws.
            if (!_parserMap.TryGetValue(parcel.ReadInt(), out Func<Parcel, IPushMessage> f))
            {
                throw new ArgumentException("Unsupported parcel");
            }
            return new ParcelablePushMessage(f(parcel));
        }

        public void NotifyStatusBar(Context context)
            => _origin.NotifyStatusBar(context);

        public void ShowInApp(Android.Navigation.AndroidActivityTaskLauncher presenter, bool fromNotification) 
            => _origin.ShowInApp(presenter, fromNotification);

        public override string ToString() => _origin.ToString();

        public void Show(Context context) => _origin.Show(context);
    }
}
