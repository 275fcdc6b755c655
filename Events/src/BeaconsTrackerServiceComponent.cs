/*
 * Beacon tracker configuration read from a BeaconsTracker XML element, with a proximityTracking
 * attribute and a Regions list of Region elements. It counts as valid only when the app settings
 * resolved from MvvmCross list the BeaconsTracker prebuilt feature.
 */
using System.Linq;
using System.Xml.Serialization;
using Events.AppSettings;
using Events.Components;
using Events.Domain.Entities;
using MvvmCross.Platform;

namespace Events
{
    [XmlRoot("BeaconsTracker")]
    [Component("BeaconsTracker")]
    public class BeaconsTrackerServiceComponent : IServiceComponent
    {
        [XmlAttribute("proximityTracking")]
        public bool ProximityTracking { get; set; }

        [XmlArray("Regions")]
        public BeaconRegion[] Regions { get; set; }

        public string Name { get { return string.Empty; } }

        public bool IsValid()
        {
            return Mvx.Resolve<IAppSettings>().PrebuiltFeatures.Any(f => f == PrebuiltFeatures.BeaconsTracker);
        }
    }
}
