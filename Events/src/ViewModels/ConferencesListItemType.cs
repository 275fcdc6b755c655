/*
 * Tells a conference row from a section row; Conference is 0.
 */
namespace Events.ViewModels
{
    public enum ConferencesListItemType
    {
        Conference,
        Section
    }
}
