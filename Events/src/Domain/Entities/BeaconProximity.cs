namespace Events.Domain.Entities
{
    /// <summary>
    /// Distance class of a seen beacon, in the iBeacon order; sent by number in the beacon events.
    /// </summary>
    public enum BeaconProximity
    {
        Unknown = 0,
        Immediate = 1,
        Near = 2,
        Far = 3
    }
}
