namespace Events.Data.Domain.Entities
{
    /// <summary>
    /// Background of an advertisement. Any other value (0 when not given) leaves only the
    /// ColorFrom/ColorTo gradient.
    /// </summary>
    public enum AdvertisementBackgroundStyle
    {
        Image = 1
    }
}
