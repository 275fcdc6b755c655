/*
 * A UserEvent subtype whose data contract is named "UserEvent", so it serializes under that name.
 */
using System.Runtime.Serialization;
using Events.Domain.Entities;

namespace Events.Domain.Entities
{
	[DataContract(Name = "UserEvent")]
	public class GamificationEvent : UserEvent
	{
        public GamificationEvent()
        {
        }
	}
}
