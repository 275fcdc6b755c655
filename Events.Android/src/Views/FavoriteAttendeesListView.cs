/*
 * A contact list fragment for the favorite attendees view model, shown in the main menu's content
 * frame without its own action bar.
 */
using Android.Runtime;
using Events.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.content_frame, true)]
    [Register("events.android.views.FavoriteAttendeesListView")]
    internal sealed class FavoriteAttendeesListView : BaseContactListView<FavoriteAttendeesListViewModel>
    {
        protected override bool HasActionBar { get { return false; } }
    }
}
