/*
 * Messenger message that announces the new application culture after it has been applied.
 */
using System.Globalization;
using MvvmCross.Plugins.Messenger;

namespace Events.Services
{
    public class CultureChangedMessage : MvxMessage
    {
        public CultureChangedMessage(object sender, CultureInfo appCultureInfo) : base(sender)
        {
            AppCultureInfo = appCultureInfo;
        }

        public CultureInfo AppCultureInfo { get; }
    }
}
