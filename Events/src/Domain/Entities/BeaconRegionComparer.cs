/*
 * Lets hash-based collections treat beacon regions as equal whenever BeaconRegion.EqualsBySettings
 * says so. The hash is built from the UUID and the optional major and minor values.
 */
using System.Collections.Generic;

namespace Events.Domain.Entities
{
    public sealed class BeaconRegionComparer : IEqualityComparer<BeaconRegion>
    {
        public BeaconRegionComparer()
        {

        }

        public bool Equals(BeaconRegion x, BeaconRegion y)
        {
            return BeaconRegion.EqualsBySettings(x, y);
        }

        public int GetHashCode(BeaconRegion obj)
        {
            // Starts from seed 17 and multiplies by 23 at each step. With Major 3 and no Minor,
            // hash = (17*23 + uuidHash)*23 + 3. An absent value adds no step.
            var hash = 17;
            hash = hash * 23 + obj.ProximityUuid.GetHashCode();

            if (obj.Major != null)
            {
                hash = hash * 23 + obj.Major.Value;
            }

            if (obj.Minor != null)
            {
                hash = hash * 23 + obj.Minor.Value;
            }
            
            return hash;
        }
    }
}
