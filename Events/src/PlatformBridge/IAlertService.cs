/*
 * Two Show calls put up a title and message, one with a positive button label; the Obsolete mark
 * leaves uses compiling with only a warning.
 */
using System;

namespace Events.PlatformBridge
{
    [Obsolete("This service is deprecated, please use Events.Services.Alert.AlertService instead this")]
    public interface IAlertService
    {
        void Show(string title, string message);
        void Show(string title, string message, string positiveButton);
    }
}
