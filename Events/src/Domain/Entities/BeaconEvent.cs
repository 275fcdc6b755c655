/*
 * User event for beacon sightings that adds the beacon's UUID, major and minor as data members,
 * under the contract name BeaconEvents.
 */
using System.Runtime.Serialization;

namespace Events.Domain.Entities
{
    [DataContract(Name = "BeaconEvents")]
    public class BeaconEvent : UserEvent
    {
        public BeaconEvent() : base()
        {
        }

        [DataMember]
        public string Uuid { get; set; }

        [DataMember]
        public int Major { get; set; }
        
        [DataMember]
        public int Minor { get; set; }
    }
}
