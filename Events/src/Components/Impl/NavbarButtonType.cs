namespace Events.Components.Impl
{
    /// <summary>
    /// Kind of a navigation bar button; the lower-case names are those the JavaScript SDK sets.
    /// </summary>
    public enum NavbarButtonType
    {
        None = 0,
        Icon = 1,
        Image = 2,
        ScheduleIcon = 3,

        // The header shows a text button as an Icon one (a text view in the regular font).
        text = Icon,
        icon = Icon,
        image = Image
    }
}
