/*
 * Describes the inputs available at app start: a parameter bundle plus two members marked
 * obsolete.
 */
using System;
using MvvmCross.Core.ViewModels;

namespace Events.AppStartDelegates.Configurations
{
    public interface IAppStartConfiguration 
    {
        [Obsolete]
        String UrlLauncher { get; }

        IMvxBundle Bundle { get; } 

        [Obsolete]
        Boolean FromNotification { get; }
    }
}
