/*
 * Chat availability with two values, Online as 0 and Offline as 1.
 */
using MvvmCross.Platform.Converters;

namespace Events.Services.Chat.Client
{
    public enum Availability
    {
        Online,
        Offline,
    }
}
