/*
 * Beacon tracker settings, fixed at construction: the regions to watch and whether proximity is
 * tracked.
 */
using Events.Domain.Entities;

namespace Events.Services.iBeacons
{
    public class BeaconsTrackerSettings
    {
        public BeaconsTrackerSettings(BeaconRegion[] regions, bool proximityTracking)
        {
            // A null region array becomes an empty one, so Regions is never null.
            Regions = (regions != null) ? regions : new BeaconRegion[0];
            ProximityTracking = proximityTracking;
        }

        public bool ProximityTracking { get; private set; }

        public BeaconRegion[] Regions { get; private set; }
    }
}
