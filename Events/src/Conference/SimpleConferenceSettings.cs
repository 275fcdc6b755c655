/*
 * Holds one conference's settings, built up by adding advanced settings, services and UI
 * components and read back as read-only collections. Each added UI component is also flattened
 * into a lookup list, so GetComponent can find components one level inside a segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.Utils;
using Events.Components;
using Events.PlatformBridge;
using MvvmCross.Platform.UI;

namespace Events.Conference
{
    internal sealed class SimpleConferenceSettings : IConferenceSettings
    {
        public SimpleConferenceSettings() { }

        public IReadOnlyCollection<AdvancedSetting> AdvancedSettings
        {
            get { return _advancedSettings.AsReadonly(); }
        }

        public IReadOnlyCollection<IServiceComponent> Services
        {
            get { return _services.AsReadonly(); }
        }

        public IReadOnlyCollection<UIComponent> UIComponents
        {
            get { return _uiComponents.AsReadonly(); }
        }

        public void AddSetting(AdvancedSetting setting)
        {
            _advancedSettings.Add(setting);
        }

        public void AddService(IServiceComponent service)
        {
            _services.Add(service);
        }

        public void AddUIComponent(UIComponent uiComponent)
        {
            _uiComponents.Add(uiComponent);
            // A segment contributes its current subcomponents in place of itself, so GetComponent
            // finds its children but not the segment. Later changes to that subcomponent list are
            // not picked up.
            _flattenUiComponents.AddRange(FlattenComponents(uiComponent));
        }

        private static IList<UIComponent> FlattenComponents(UIComponent component)
        {
            // Flattening goes only one level: a segment inside a segment is added as itself.
            var container = component as SegmentComponent;
            if (container == null)
            {
                return new [] { component };
            }
            return container.Subcomponents;
        }

        public UIComponent GetComponent(Type componentType)
        {
            // Matches the exact type, and the first one added wins; the result is null when no
            // component has that type, which the generic overload passes on as null.
            return _flattenUiComponents.FirstOrDefault(c => c.GetType().Equals(componentType));
        }

        public TComponent GetComponent<TComponent>() where TComponent: UIComponent
        {
            return (TComponent) GetComponent(typeof (TComponent));
        }

        public IReadOnlyCollection<ComponentSetting> SettignsForFeature(string feature)
        {
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            // Uses the first advanced setting whose Name equals feature exactly, wrapping its
            // Settings, or an empty list when Settings is null. An unknown feature also yields an
            // empty collection.
            return (AdvancedSettings != null) && AdvancedSettings.Any(setting => feature.Equals(setting.Name)) ? new System.Collections.ObjectModel.ReadOnlyCollection<ComponentSetting>(AdvancedSettings.First(setting => feature.Equals(setting.Name)).Settings ?? new List<ComponentSetting>()) : new System.Collections.ObjectModel.ReadOnlyCollection<ComponentSetting>(new List<ComponentSetting>());
        }

        public string ConferenceColor
        {
            // A null, empty or whitespace colour falls back to black.
            get { return (!string.IsNullOrWhiteSpace(_conferenceColorString)) ? _conferenceColorString : "#000000"; }
            set { _conferenceColorString = value; }
        }

        public bool BravodorLogoEnabled { get; set; }
        public bool HideImagesOnSchedule { get; set; }
        public bool InvertedTracks { get; set; }
        public int LocalTimeOffset { get; set; }
        public IConferenceLogo Logo { get; set; }
        public Uri MenuLogoTarget { get; set; }
        public string MenuLogoUrl { get; set; }
        public MvxColor MenuTextColor { get; set; }
        public Uri DefaultSessionImageUri { get; set; }
        public string Title { get; set; }

        private readonly IList<AdvancedSetting> _advancedSettings = new List<AdvancedSetting>();
        private readonly IList<IServiceComponent> _services = new List<IServiceComponent>();
        private readonly IList<UIComponent> _uiComponents = new List<UIComponent>();
        private readonly List<UIComponent> _flattenUiComponents = new List<UIComponent>();
        private string _conferenceColorString;
    }
}
