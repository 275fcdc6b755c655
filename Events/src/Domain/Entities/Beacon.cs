/*
 * Describes one sighted beacon by its UUID, major and minor numbers, plus the measured proximity
 * and accuracy. Identity rests only on UUID, major and minor: EqualsById, Equals and GetHashCode
 * ignore proximity and accuracy, so two readings of the same beacon compare equal.
 */
namespace Events.Domain.Entities
{
    public class Beacon
    {
        public Beacon()
        {
        }

        public Beacon(string proximityUUID, BeaconProximity proximity, double accuracy, ushort major, ushort minor)
        {
            ProximityUuid = proximityUUID;
            Proximity = proximity;
            Accuracy = accuracy;
            Major = major;
            Minor = minor;
        }

        public BeaconProximity Proximity { get; set; }

        public string ProximityUuid { get; set; }

        public double Accuracy { get; set; }

        public ushort Major { get; set; }

        public ushort Minor { get; set; }

        /// <summary>
        /// Two nulls count as equal through the reference check, and a null against a beacon is
        /// unequal. The UUID comparison is ordinal and case-sensitive.
        /// </summary>
        public static bool EqualsById(Beacon obj1, Beacon obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            return (obj1.ProximityUuid == obj2.ProximityUuid) && (obj1.Major == obj2.Major) && (obj1.Minor == obj2.Minor);
        }

        public override string ToString()
        {
            return
                $"[Beacon: UUID={ProximityUuid} Proximity={Proximity}, Accuracy={Accuracy}, Major={Major}, Minor={Minor}]"
                ;
        }
        
        public override bool Equals(object obj)
        {
            return EqualsById(this, obj as Beacon);
        }

        public override int GetHashCode()
        {
            // Major and minor are XORed in, so equal values cancel out: Major 5 with Minor 5
            // hashes the same as Major 0 with Minor 0.
            return ProximityUuid.GetHashCode() ^ Major ^ Minor;
        }
    }
}
