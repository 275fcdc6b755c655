namespace Events.Domain.Entities
{
    /// <summary>
    /// A stored row identified by its integer key.
    /// </summary>
    public interface IEntity
    {
        int Id { get; }
    }
}
