using System;
using System.Collections.Generic;
using Events.Components;
using MvvmCross.Platform.UI;

namespace Events.Conference
{
    /// <summary>
    /// Settings of a conference read from its definition: menu look, components and services.
    /// </summary>
    public interface IConferenceSettings
    {
        IReadOnlyCollection<AdvancedSetting> AdvancedSettings { get; }

        IReadOnlyCollection<IServiceComponent> Services { get; }

        IReadOnlyCollection<UIComponent> UIComponents { get; }

        /// <summary>
        /// The first component of exactly this type, at the top level or inside a segment; null
        /// when there is none.
        /// </summary>
        UIComponent GetComponent(Type componentType);

        TComponent GetComponent<TComponent>() where TComponent : UIComponent;

        string ConferenceColor { get; }

        bool BravodorLogoEnabled { get; }

        int LocalTimeOffset { get; }

        IConferenceLogo Logo { get; }

        Uri MenuLogoTarget { get; }

        string MenuLogoUrl { get; }

        MvxColor MenuTextColor { get; }

        Uri DefaultSessionImageUri { get; }

        string Title { get; }
    }
}
