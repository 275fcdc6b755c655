/*
 * Supplies layout scale factors for a schedule view: DP per minute and pixels per minute as
 * floats, plus an integer header height.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

using Events.AppSettings;
using Events.Data.Domain;
using Events.DataBindings.ViewModels.ConferenceLayout.Schedule;
using Events.PlatformBridge;
using Events.Services.Login;

namespace Events.Services
{
    public interface PPMProvider
    {
        float DPInMinute
        {
            get;
        }

        float PixelsInMinute
        {
            get;
        }

        int HeaderHeight
        {
            get;
        }
    }
}
