/*
 * Presents view models as fragments in one content area of an activity with a navigation drawer,
 * and keeps its own back stack of requests. Show loads the view model. It replaces the content
 * fragment when the view type differs, when the request asks for recreation, or when the call is a
 * pop. If the drawer is open, Show blanks the content and locks the drawer closed. It then defers
 * the fragment swap to a callback pushed on the bridge's drawer-closed stack. Pop drops the top
 * request and shows the one beneath, or falls back to the schedule. LegacyCompatibilityBridge
 * carries the state shared with the hosting activity, whose drawer, view, menu view model and
 * callback stack must be set before Show or ShowMenu runs.
 */
using Events.ViewModels;
using System.Collections.Generic;

namespace Events.Android.Presentation
{
    using global::Android.App;
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Views;
    using global::Android.Widget;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;
    using Cirrious.MvvmCross.Views;

    using System;
    using Events.Analytics;
    using Events.Components.CustomNavigation;
    using Views;

    internal sealed class InternalConferencePresenter : IComponentContainer
    {
        public sealed class LegacyCompatibilityBridge
        {
            /// <summary>
            /// The top entry is the screen currently shown; menu and automated requests reset the
            /// stack to one entry.
            /// </summary>
            public Stack<MvxViewModelRequest> BackStack { get; } = new Stack<MvxViewModelRequest>();

            public bool FragmentActivityIsStarted { get; set; }

            public MainMenuViewModel ViewModel { get; set; }

            public View DrawerView { get; set; }

            /// <summary>
            /// Has no initial value, so it must be assigned before Show runs with the drawer open,
            /// or the push throws.
            /// </summary>
            public Stack<Action<global::Android.Support.V4.Widget.DrawerLayout.DrawerClosedEventArgs>> OnDrawerClosedStack { get; set; }

            public global::Android.Support.V4.Widget.DrawerLayout NavigationDrawer { get; set; }
        }
        
        /// <summary>
        /// AdditionalInfo marker for data-change updates; together with an Other requester it makes
        /// Show reselect the menu item.
        /// </summary>
        public const string DataChangedAdditional = "BaseViewModel#DataChanged";

        private readonly global::Android.Support.V4.App.FragmentManager _fragmentManager;
        private readonly IMvxViewsContainer _finder;
        private readonly IMvxViewModelLoader _loaderService;
        private readonly IViewFactory _fragmentFactory;
        private readonly Handler _handler;
        private readonly LegacyCompatibilityBridge _bridge;
        private readonly Action<AnalyticsDefaultParams.SideBarOpenType> _setOpenTypeAction;

        public InternalConferencePresenter(
            global::Android.Support.V4.App.FragmentManager fragmentManager, 
            IMvxViewsContainer finder,
            IMvxViewModelLoader loaderService,
            IViewFactory fragmentFactory,
            Handler handler,
            LegacyCompatibilityBridge bridge, 
            Action<AnalyticsDefaultParams.SideBarOpenType> setOpenTypeAction)
        {
            _fragmentManager = fragmentManager;
            _finder = finder;
            _loaderService = loaderService;
            _fragmentFactory = fragmentFactory;
            _handler = handler;
            _bridge = bridge;
            _setOpenTypeAction = setOpenTypeAction;
        }

        public LegacyCompatibilityBridge CompatibilityBridge => _bridge;

        public bool ShowMenu(MvxViewModelRequest request)
        {
            // A SHOW_FIRST_SCREEN presentation key, whatever its value, shows the timetable
            // instead of opening the drawer.
            if (request.PresentationValues != null && request.PresentationValues.ContainsKey ("SHOW_FIRST_SCREEN")) {
                CompatibilityBridge.ViewModel.ShowTimeTable ();
            } else {
                // The open type is reported before the drawer opens.
                _setOpenTypeAction(AnalyticsDefaultParams.SideBarOpenType.DrawerMenu);
                CompatibilityBridge.NavigationDrawer.OpenDrawer (CompatibilityBridge.DrawerView);
            }

            return true;
        }

        public bool Pop(MvxViewModelRequest request)
        {
            // With two or more entries, the top is discarded and the new top is shown as a pop, so
            // it isn't pushed again. For example, [A, B] becomes [A] and A is shown.
            if (CompatibilityBridge.BackStack.Count > 1)
            {
                CompatibilityBridge.BackStack.Pop();
                Show(CompatibilityBridge.BackStack.Peek(), true);
                return true;
            }
            // With one entry or none, a ShouldShowTimetable parameter equal to "true"
            // (case-sensitive) resets the stack to a fresh schedule request. Otherwise false tells
            // the caller that nothing was popped.
            if (request != null && request.ParameterValues != null && request.ParameterValues.ContainsKey("ShouldShowTimetable") && request.ParameterValues["ShouldShowTimetable"].Equals("true"))
            {
                var screenRequest = new MvxViewModelRequest(typeof (ScheduleViewModel), null, null, new MvxRequestedBy (MvxRequestedByType.Bookmark));
                CompatibilityBridge.BackStack.Clear();
                CompatibilityBridge.BackStack.Push(screenRequest);
                Show(screenRequest, true);
                SetMenuItemSelect ();
                return true;
            }
            return false;
        }

        public bool Show(MvxViewModelRequest request, bool pop = false)
        {
            if (pop)
            {
                // Pops are marked with AdditionalInfo "POP", overwriting any existing info; the
                // mark reaches the view model through RequestedBy below.
                request.RequestedBy = request.RequestedBy ?? new MvxRequestedBy();
                request.RequestedBy.AdditionalInfo = "POP";
            }

            var viewType = _finder.GetViewType (request.ViewModelType);

            // Loaded on every call, before deciding whether the fragment changes; the cast
            // requires the loader to return a BaseViewModel.
            BaseViewModel viewModel = (BaseViewModel)_loaderService.LoadViewModel (request, null);
            viewModel.RequestedBy = request.RequestedBy;

            var shouldRecreateView = ShouldRecreateView(request);

            // The fragment currently in main_activity_content, or null when the area is empty.
            var fragmentView = (BaseFragmentView)_fragmentManager.FindFragmentById(Resource.Id.main_activity_content);

            // The current fragment stays when it already has the requested view type, unless
            // recreation or a pop forces a new one; Show still returns true in that case.
            if (fragmentView == null || fragmentView.GetType() != viewType || shouldRecreateView || pop)
            {
                // Data-change updates from automated requests reselect the menu item before the
                // swap.
                if (IsAutomatedAction(request) && IsUpdateEvent(request))
                {
                    SetMenuItemSelect();
                }

                // A swap while the drawer is open is deferred. The content is blanked now, and the
                // drawer is locked closed until the posted swap runs after it closes and unlocks
                // it.
                if (CompatibilityBridge.NavigationDrawer.IsDrawerOpen(CompatibilityBridge.DrawerView))
                {
                    ClearFragmentArea();

                    CompatibilityBridge.OnDrawerClosedStack.Push(arg =>
                        {
                            _handler.Post(() =>
                                {
                                    ShowFragment(request, pop, viewModel, viewType);
                                    CompatibilityBridge.NavigationDrawer.SetDrawerLockMode(global::Android.Support.V4.Widget.DrawerLayout.LockModeUnlocked);
                                });
                        });
                    CompatibilityBridge.NavigationDrawer.SetDrawerLockMode(global::Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
                    CompatibilityBridge.NavigationDrawer.CloseDrawer(CompatibilityBridge.DrawerView);
                }
                else
                {
                    // With the drawer closed, the swap happens at once.
                    ShowFragment(request, pop, viewModel, viewType);
                }
            }
            return true;
        }
        
        private BaseFragmentView FragmentForType(Type viewType)
        {
            return _fragmentFactory.CreateFragment(viewType);
        }

        private void ShowFragment(MvxViewModelRequest request, bool pop, string additional, bool isRequestFromSegmentedControl, IMvxViewModel viewModel, Type viewType)
        {
            var oldFragment = _fragmentManager.FindFragmentById(Resource.Id.main_activity_content);

            using (var transaction = _fragmentManager.BeginTransaction())
            {
                global::Android.Support.V4.App.Fragment fragment = FragmentForType(viewType);
                ((BaseFragmentView) fragment).ViewModel = (BaseViewModel)viewModel;

                if (oldFragment != null)
                {
                    transaction.Replace(Resource.Id.main_activity_content, fragment);
                }
                else
                {
                    transaction.Add(Resource.Id.main_activity_content, fragment);
                }

                if (IsRequestFromMenu(request) || IsAutomatedAction(request))
                {
                    CompatibilityBridge.BackStack.Clear();
                    CompatibilityBridge.BackStack.Push(request);
                }
                else if (!pop)
                {
                    CompatibilityBridge.BackStack.Push(request);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Replaces or adds the empty placeholder, so the content area is blank while the drawer
        /// closes.
        /// </summary>
        private void ClearFragmentArea()
        {
            using (var transation = _fragmentManager.BeginTransaction())
            {
                if (_fragmentManager.FindFragmentById(Resource.Id.main_activity_content) != null)
                {
                    transation.Replace(Resource.Id.main_activity_content, BaseFragmentView.EmptyView);
                }
                else
                {
                    transation.Add(Resource.Id.main_activity_content, BaseFragmentView.EmptyView);
                }
                transation.Commit();
            }
        }

        /// <summary>
        /// Builds the fragment for viewType, attaches the view model, swaps the fragment in and
        /// updates the back stack in the same step.
        /// </summary>
        private void ShowFragment(MvxViewModelRequest request, bool pop, BaseViewModel viewModel, Type viewType)
        {
            using (var transaction = _fragmentManager.BeginTransaction())
            {
                var oldFragment = _fragmentManager.FindFragmentById(Resource.Id.main_activity_content);
                var fragment = _fragmentFactory.CreateFragment(viewType);
                fragment.ViewModel = viewModel;

                if (oldFragment != null)
                {
                    transaction.Replace(Resource.Id.main_activity_content, fragment);
                }
                else
                {
                    transaction.Add(Resource.Id.main_activity_content, fragment);
                }

                // Menu and automated requests start a new history: stack [A, B] plus menu request
                // C gives [C]. Other requests push unless this is a pop, which leaves the stack as
                // Pop set it.
                if (IsRequestFromMenu(request) || IsAutomatedAction(request))
                {
                    CompatibilityBridge.BackStack.Clear();
                    CompatibilityBridge.BackStack.Push(request);
                }
                else if (!pop)
                {
                    CompatibilityBridge.BackStack.Push(request);
                }
                // Commit only schedules the transaction, so FindFragmentById may still return the
                // old fragment until it executes.
                transaction.Commit();
            }
        }

        private bool IsRequestFromMenu(MvxViewModelRequest request)
        {
            // True only when AdditionalInfo is exactly "menu_item"; a null requester gives false.
            return request.RequestedBy?.AdditionalInfo == "menu_item";
        }

        private bool IsAutomatedAction(MvxViewModelRequest request)
        {
            // The Other requester type is treated as automated navigation.
            return request != null && request.RequestedBy != null && request.RequestedBy.Type == MvxRequestedByType.Other;
        }

        private void SetMenuItemSelect()
        {
            CompatibilityBridge.ViewModel.SetMenuItemSelect();
        }

        private bool ShouldRecreateView(MvxViewModelRequest request)
        {
            string s = null;
            // Only the events.recreate_view value is read. bool.Parse ignores case and throws on
            // anything else: "True" gives true, "yes" throws.
            if (request.PresentationValues?.TryGetValue("events.recreate_view", out s) == true)
            {
                return bool.Parse(s);
            }
            return false;
        }

        private bool IsUpdateEvent(MvxViewModelRequest request)
        {
            return request != null && request.RequestedBy != null && request.RequestedBy.AdditionalInfo != null && request.RequestedBy.AdditionalInfo.Equals(DataChangedAdditional);
        }
    }
}
