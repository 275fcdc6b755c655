/*
 * Wraps one UI component as a selectable menu entry. It exposes the component's name and icon, an
 * opacity that depends on touch and selection state, and commands that show the component's view
 * model. Selecting an item raises change notifications and reports the selection or deselection to
 * analytics. Clicking and automatic display both select the item and navigate; they differ only in
 * the recorded request source.
 */
using System.Windows.Input;
using Events.Analytics;
using Events.Components;
using Events.Components.Impl;
using Events.Utils;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using System.Linq;
using MvvmCross.Platform;

namespace Events.ViewModels
{
    internal class MenuItem : MvxNavigatingObject, IMenuItem
    {
        /// <summary>
        /// One appearance object is shared by every menu item.
        /// </summary>
        private static readonly MenuItemAppearance _defaultAppearance = new MenuItemAppearance();

        private bool _isItemSelected;
        public MenuItem(UIComponent component)
        {
            Component = component;
        }

        public UIComponent Component { get; private set; }

        public int Id
        {
            // Derived from the component's type name, so two items wrapping components of the same
            // type get the same Id.
            get { return Component.GetType().FullName.GetHashCode(); }
        }

        public string Name
        {
            get { return Component.Name; }
        }

        public double Alpha
        {
            get
            {

                // Fully opaque while touched or selected, 0.75 otherwise.
                double alfa = IsItemTouched || IsItemSelected ? 1.0 : 0.75;
                return alfa;
            }
        }

        public string Icon
        {
            get
            {
                return Component.Icon;
            }
        }

        public bool IsItemSelected
        {
            get { return _isItemSelected; }
            set
            {
                // A repeated assignment of the same value returns here, so notifications and
                // analytics fire only on real changes.
                if (_isItemSelected == value)
                {
                    return;
                }

                _isItemSelected = value;

                RaisePropertyChanged(() => IsItemSelected);
                RaisePropertyChanged(() => Alpha);
                RaisePropertyChanged(() => Icon);

                var analyticsService = Mvx.Resolve<IAnalyticsService>();
                if (_isItemSelected)
                {
                    analyticsService.TrackMenuItemBecomeActive(Name);
                }
                else
                {
                    analyticsService.TrackMenuItemBecomeInactive(Name);
                }
            }
        }

        public char IconId
        {
            // Takes the first character of the resolved icon string, or '\0' when that string is
            // empty.
            get { return IconResolver.Instance.GetIcon(Component.Icon, false).ToCharArray().FirstOrDefault(); }
        }

        /// <summary>
        /// Setting this raises no change notification; OnTouch and OnUntouch only record the state,
        /// which Alpha reads the next time it is queried.
        /// </summary>
        public bool IsItemTouched { get; set; }

        /// <summary>
        /// Each read of these three properties builds a new command object.
        /// </summary>
        public ICommand MenuButtonClick { get { return new MvxCommand(OnClick); } }
        public ICommand MenuButtonTouch { get { return new MvxCommand(OnTouch); } }
        public ICommand MenuButtonUntouch { get { return new MvxCommand(OnUntouch); } }

        public void OnTouch()
        {
            IsItemTouched = true;
        }

        public void OnUntouch()
        {
            IsItemTouched = false;
        }

        internal void OnClick()
        {
            // Selection is set before navigating, so the analytics event is sent first.
            IsItemSelected = true;
            var by = new MvxRequestedBy(MvxRequestedByType.UserAction, @"menu_item");
            var parameters = Mvx.Resolve<IViewModelPresentationContract>().PresentationBundleForComponent(Component);
            ShowViewModel(Component.ViewModelType, Component.Bundle, parameters, by);
        }


        public void ShowAutomatically()
        {
            IsItemSelected = true;
            // Same as OnClick except that the request is attributed to the parent view model
            // instead of a user action.
            var by = new MvxRequestedBy(MvxRequestedByType.ParentViewModel, @"menu_item");
            var parameters = Mvx.Resolve<IViewModelPresentationContract>().PresentationBundleForComponent(Component);
            ShowViewModel(Component.ViewModelType, Component.Bundle, parameters, by);
        }

        public MenuItemAppearance Appearance
        {
            get
            {
                return _defaultAppearance;
            }
        }
    }
}
