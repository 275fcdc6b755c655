/*
 * Same fragment setup as WhatsOnListView, but bound to WhatsOnNotificationListViewModel and
 * inflating fragment_whats_on_notification_list.
 */
using Android.OS;
using Android.Runtime;

using Events.Android.ViewModels;
using Events.ViewModels;

using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
    /// <summary>
    /// Register fixes the Java class name Android uses for this fragment.
    /// </summary>
    [MvxFragment(
        typeof(MainMenuViewModel),
        Resource.Id.content_frame,
        AddToBackStack = true)]
    [Register("events.android.views.WhatsOnNotificationListView")]
    internal class WhatsOnNotificationListView : BaseWhatsOnListView<WhatsOnNotificationListViewModel>
    {
        public WhatsOnNotificationListView()
            : base(Resource.Layout.fragment_whats_on_notification_list)
        { }
    }
}
