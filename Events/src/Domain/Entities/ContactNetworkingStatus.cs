namespace Events.Domain.Entities
{
    /// <summary>
    /// State of the networking meeting with a contact, as the networking service sends it. The
    /// other names used by the views stand for the same states.
    /// </summary>
    public enum ContactNetworkingStatus
    {
        None = 0,
        WaitConfirmation = 1,
        NeedConfirmation = 2,
        Confirmed = 3,
        Cancelled = 4,

        Default = None,
        NoMeeting = None,
        WaitingConfirm = WaitConfirmation,
        NeedConfirmationByReceiver = WaitConfirmation,
        NeedConfirmationBySender = NeedConfirmation,
        Canceled = Cancelled
    }
}
