/*
 * Abstract data-contract base for events about a user. It holds who (user id, external id), where
 * (conference id, application id), when (UTC timestamp) and a name with an extra-info string.
 */
using System;
using System.Runtime.Serialization;

namespace Events.Domain.Entities
{
  [DataContract]
  public abstract class UserEvent : AzureServiceEntity
  {
    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string AdditionalInfo { get; set; }

    [DataMember]
    public string UserId { get; set; }

    [DataMember]
    public int ConferenceId { get; set; }

    [DataMember]
    public string ApplicationId { get; set; }

    [DataMember]
    public DateTime TimestampUtc { get; set; }

    [DataMember]
    public int? ExternalId { get; set; }

    protected UserEvent()
    {
    }
  }
}
