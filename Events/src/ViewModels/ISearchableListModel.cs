
/*
 * A list searched by a settable term, with a call that cancels the search.
 */
namespace Events.ViewModels
{
    public interface ISearchableListModel<T>
    {
        string SearchTerm {get;set;}

        void CancelSearch();
    }
}
