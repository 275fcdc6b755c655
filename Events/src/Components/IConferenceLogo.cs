using System;
using MvvmCross.Platform.UI;

namespace Events.Components
{
    /// <summary>
    /// The logo block at the top of the conference menu.
    /// </summary>
    public interface IConferenceLogo
    {
        String BackgroundUrl { get; }

        String IconUrl { get; }

        ConferenceLogoType LogoType { get; }

        String MenuUpperLogoUrl { get; }

        Uri TargetLink { get; }

        MvxColor TextColor { get; }

        String Title { get; }
    }
}
