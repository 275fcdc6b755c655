namespace Events.Domain
{
    /// <summary>
    /// Gives the rectangle a scheduled item takes in the schedule grid.
    /// </summary>
    public interface IRectExtension
    {
        NodeRect FromModel(ScheduledViewModel model);
    }
}
