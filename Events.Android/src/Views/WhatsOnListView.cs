/*
 * What's-on list fragment placed in MainMenuViewModel's content_frame and added to the back stack,
 * using the fragment_whats_on_list layout.
 */
using Android.OS;
using Android.Runtime;

using Events.ViewModels;

using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
    [MvxFragment(
        typeof(MainMenuViewModel),
        Resource.Id.content_frame,
        AddToBackStack = true)]
    [Register("events.android.views.WhatsOnListView")]
    internal class WhatsOnListView : BaseWhatsOnListView<WhatsOnListViewModel>
    {
        public WhatsOnListView()
            : base(Resource.Layout.fragment_whats_on_list)
        { }
    }
}
