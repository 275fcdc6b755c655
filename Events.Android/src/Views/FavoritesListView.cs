/*
 * Fragment listing favorite reports through a grouped adapter whose ItemsSource is bound to the
 * view model's Reports. Scroll position lives in the shared IPreferences store rather than the
 * fragment's bundle. OnPause stores the first visible row and its pixel offset. OnResume either
 * restores that pair or, when the one-shot flag set by SetShouldScrollToCurrentTime is present,
 * jumps to the report computed for the current time and clears the flag.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Events.Android.Controls.Adapters;
using Events.PlatformBridge;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.content_frame, true), Register("events.android.views.FavoritesListView")]
    internal sealed class FavoritesListView : BaseFragmentView<FavoritesListViewModel>
    {
        private const string KeyListPosition = "Events.Android.Views.FavoritesListView#listPosition";
        private const string KeyListTop = "Events.Android.Views.FavoritesListView#listTop";
        private const string KeyShouldScrollToCurrentTimeItem = "Events.Android.Views.FavoritesListView#shouldScrollToCurrentTimeItem";

        public FavoritesListView()
        {
        }

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.view_pager_list, null, false);
            var listView = view.FindViewById<MvxListView>(Resource.Id.list_events);

            // The adapter gets this fragment's binding context and view model directly, and only
            // ItemsSource is wired through the binding set below.
            var adapter = new FavoriteGroupedListAdapter(view.Context, (IMvxAndroidBindingContext)BindingContext, ViewModel);

            listView.Adapter = adapter;
            {
                var set = this.CreateBindingSet<FavoritesListView, FavoritesListViewModel>();
                set.Bind(adapter).For(a => a.ItemsSource).To(vm => vm.Reports);
                set.Apply();
            }
            return view;
        }

        public override void OnPause()
        {
            base.OnPause();

            var listView = View.FindViewById<MvxListView>(Resource.Id.list_events);
            var top = listView.FirstVisiblePosition;

            // The first child's Top is its pixel offset from the list top. It is negative when the
            // row is partly scrolled off, and it becomes 0 when the list has no children.
            var view = listView.GetChildAt(0);
            var scroll = view != null ? view.Top : 0;

            var preferencesStore = Mvx.Resolve<IPreferences>();
            preferencesStore.PutPreference(KeyListPosition, top);
            preferencesStore.PutPreference(KeyListTop, scroll);
        }

        /// <summary>
        /// Finds the first report that has not started yet, or that is running now, and returns the
        /// index after it unless that report is the last one. Example: with 5 reports where index 2
        /// is the first match, the result is 3. If the match is at index 4, the result stays 4. If
        /// nothing matches, the loop ends and the result is reports.Count. A null list gives 0.
        /// </summary>
        private int CalculateEventForCurrentTime()
        {
            var reports = ViewModel.Reports;
            if (reports != null)
            {
                var now = DateTime.UtcNow;
                var index = 0;
                for (; index < reports.Count; index++)
                {
                    var report = reports[index];

                    // The comparisons are strict, so a report starting or ending exactly at now is
                    // not matched by either branch.
                    if (report.StartTime > now || ((report.StartTime < now) && (report.EndTime > now)))
                    {
                        if (index < reports.Count - 1)
                        {
                            ++index;
                        }

                        break;
                    }
                }
                return index;
            }
            return 0;
        }

        public override void OnResume()
        {
            base.OnResume();

            int listPosition, listTop;

            var preferencesStore = Mvx.Resolve<IPreferences>();
            // The flag is cleared before use, so the current-time jump happens only on the first
            // resume after SetShouldScrollToCurrentTime.
            if ((bool)preferencesStore.GetPreference(KeyShouldScrollToCurrentTimeItem))
            {
                preferencesStore.PutPreference(KeyShouldScrollToCurrentTimeItem, false);

                listPosition = CalculateEventForCurrentTime();
                // On a current-time jump, the target row is placed flush with the list top.
                listTop = 0;
            }
            else
            {
                listPosition = (int)preferencesStore.GetPreference(KeyListPosition);
                listTop = (int)preferencesStore.GetPreference(KeyListTop);
            }

            var listView = View.FindViewById<MvxListView>(Resource.Id.list_events);
            listView.SetSelectionFromTop(listPosition, listTop);
        }

        /// <summary>
        /// Only records the request in preferences. Any FavoritesListView acts on it in its next
        /// OnResume.
        /// </summary>
        public static void SetShouldScrollToCurrentTime()
        {
            Mvx.Resolve<IPreferences>().PutPreference(KeyShouldScrollToCurrentTimeItem, true);
        }
    }
}
