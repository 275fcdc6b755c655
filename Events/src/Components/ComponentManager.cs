/*
 * Each check reads CurrentConference.Settings afresh, so answers follow the conference open at the
 * time of the call; with no conference, or settings not yet loaded, every check is false and both
 * lookups are empty. The Is*Enabled members reduce to whether the lookups below return anything.
 * Both lookups match through IsOfFeature, which needs the component's own ComponentAttribute name
 * and a true IsValid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Events.IOC;

namespace Events.Components
{
    /// <summary>
    /// Answers from the components of the current conference: a feature is on when the conference
    /// definition holds a valid component of that name, at the top level or inside a group.
    /// </summary>
    [Implementation(Lazy = true, Scope = Scope.Default)]
    internal sealed class ComponentManager : IComponentManager
    {
        private readonly IConferenceManager _conferenceManager;

        public ComponentManager(IConferenceManager conferenceManager)
        {
            _conferenceManager = conferenceManager;
        }

        /// <summary>
        /// The networking login serves both the Networking and the MyOffice components.
        /// </summary>
        public bool IsNetworkingLoginEnabled
        {
            get { return IsUIComponentEnabled("Networking") || IsUIComponentEnabled("MyOffice"); }
        }

        public bool IsFeatureEnabled(string feature)
        {
            return IsUIComponentEnabled(feature) || IsServiceEnabled(feature);
        }

        public bool IsUIComponentEnabled(string feature)
        {
            return GetUIComponentsForFeature(feature).Any();
        }

        public bool IsServiceEnabled(string feature)
        {
            return GetServiceComponentsForFeature(feature).Any();
        }

        public IEnumerable<UIComponent> GetUIComponentsForFeature(string feature)
        {
            // Null when no conference is open or LoadSettings has not run yet.
            var settings = _conferenceManager.CurrentConference?.Settings;
            if (settings == null)
            {
                return Enumerable.Empty<UIComponent>();
            }

            // Groups are flattened one level: a group and its direct Subcomponents are tested, and
            // a group nested in a group contributes only itself. E.g. [Schedule, Segment{Speakers,
            // Documents}] with "Speakers" tests Schedule, Segment, Speakers and Documents and
            // returns only Speakers. ToList takes a snapshot, so the result does not change if the
            // settings are replaced later.
            return settings.UIComponents
                .SelectMany(c => c is UIComponentGroup group ? new[] { c }.Concat(group.Subcomponents) : new[] { c })
                .Where(c => IsOfFeature(c, feature))
                .ToList();
        }

        public IEnumerable<IServiceComponent> GetServiceComponentsForFeature(string feature)
        {
            var settings = _conferenceManager.CurrentConference?.Settings;
            if (settings == null)
            {
                return Enumerable.Empty<IServiceComponent>();
            }

            return settings.Services.Where(s => IsOfFeature(s, feature)).ToList();
        }

        private static bool IsOfFeature(IComponent component, string feature)
        {
            // The attribute is read from the runtime type; ComponentAttribute is not inherited, so
            // a subclass without its own attribute never matches.
            var attribute = component.GetType().GetTypeInfo().GetCustomAttribute<ComponentAttribute>();
            // The name comparison is ordinal and case-sensitive, so "networking" does not match
            // "Networking".
            return attribute != null && attribute.Name == feature && component.IsValid();
        }
    }
}
