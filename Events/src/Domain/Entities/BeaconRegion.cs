/*
 * Beacon region read from XML Region elements, against which sighted beacons are matched. Major
 * and minor are optional. In IsInRegion an unset value acts as a wildcard, while EqualsBySettings
 * compares the two values exactly, so a null major differs from any set one.
 */
using System.Xml.Serialization;

namespace Events.Domain.Entities
{
    [XmlType("Region")]
    public class BeaconRegion
    {
        public BeaconRegion()
        {
        }

        public BeaconRegion(string id, string proximityUuid, ushort? major, ushort? minor)
        {
            Id = id;
            ProximityUuid = proximityUuid;
            Major = major;
            Minor = minor;
        }

        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("proximityUuid")]
        public string ProximityUuid { get; set; }

        /// <summary>
        /// The setters are internal, so code outside this assembly sets these only through the
        /// constructor or the string attributes below.
        /// </summary>
        [XmlIgnore]
        public ushort? Major { get; internal set; }

        [XmlIgnore]
        public ushort? Minor { get; internal set; }

        /// <summary>
        /// Major and minor as the XML attributes hold them, since XmlSerializer reads no nullable
        /// attribute; an attribute left out leaves the value null.
        /// </summary>
        [XmlAttribute("major")]
        public string MajorAttribute { get => Major?.ToString(); set => Major = ushort.Parse(value); }

        /// <summary>
        /// ushort.Parse throws for text that is not a whole number from 0 to 65535, so a bad major
        /// or minor attribute makes reading the XML fail.
        /// </summary>
        [XmlAttribute("minor")]
        public string MinorAttribute { get => Minor?.ToString(); set => Minor = ushort.Parse(value); }

        public static bool EqualsBySettings(BeaconRegion r1, BeaconRegion r2)
        {
            if (ReferenceEquals(r1, r2))
            {
                return true;
            }

            if (r1 == null || r2 == null)
            {
                return false;
            }

            return (r1.ProximityUuid == r2.ProximityUuid) && (r1.Major == r2.Major) && (r1.Minor == r2.Minor);
        }

        /// <summary>
        /// Example: a region with UUID U, Major 3 and no Minor holds beacons U/3/7 and U/3/9 but
        /// not U/4/7. A null beacon is never inside.
        /// </summary>
        public bool IsInRegion(Beacon b)
        {
            if (b == null)
            {
                return false;
            }

            // The UUIDs must match exactly, including letter case, since string == compares
            // ordinally.
            return (ProximityUuid == b.ProximityUuid) &&
                    (!Major.HasValue || (Major.Value == b.Major)) &&
                    (!Minor.HasValue || (Minor.Value == b.Minor));
        }

        public override string ToString()
        {
            return string.Format("[BeaconRegion: ProximityUuid={0}, Major={1}, Minor={2}]", ProximityUuid, Major, Minor);
        }
    }
}
