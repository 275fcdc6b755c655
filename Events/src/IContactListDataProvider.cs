/*
 * Contract for contact-list items: GetItems returns the list asynchronously, and ReloadItemsAsync
 * reloads it.
 */
using System.Collections.Generic;

using System.Threading.Tasks;
using Events.ViewModels;

namespace Events
{
    public interface IContactListDataProvider
    {
        Task<List<ContactsListItem>> GetItems();
        Task ReloadItemsAsync();
    }
}
