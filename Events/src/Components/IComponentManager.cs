using System.Collections.Generic;

namespace Events.Components
{
    /// <summary>
    /// Tells which parts of the opened conference are switched on. A feature is the
    /// ComponentAttribute name of a component, e.g. "Networking" or "BeaconsTracker".
    /// </summary>
    public interface IComponentManager
    {
        bool IsNetworkingLoginEnabled { get; }

        bool IsFeatureEnabled(string feature);

        bool IsUIComponentEnabled(string feature);

        bool IsServiceEnabled(string feature);

        IEnumerable<UIComponent> GetUIComponentsForFeature(string feature);

        IEnumerable<IServiceComponent> GetServiceComponentsForFeature(string feature);
    }
}
