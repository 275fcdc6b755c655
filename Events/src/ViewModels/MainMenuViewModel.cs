/*
 * Drives the side menu of the current conference. Items are built from the conference's UI
 * components, filtered by the user's ACL permissions, with an exit entry appended unless the app
 * is branded. The list is rebuilt when user info changes or an update is applied, and the previous
 * selection is restored by id or falls back to the schedule item. Selection is exclusive: a
 * collection-level handler clears every other item when one becomes selected.
 * SubscribeGlobalEvents and UnsubscribeGlobalEvents must be called as a pair to attach and detach
 * the update observer and the Bluetooth notification service.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Events.Analytics;
using Events.AppSettings;
using Events.AppSettings.Configuration;
using Events.Components;
using Events.Components.Impl;
using Events.Data.Domain.Json;
using Events.DataBindings;
using Events.Extensions;
using Events.PlatformBridge;
using Events.Utils;
using Events.Utils.Messaging;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.WebBrowser;
using Events.Services;
using Events.Services.iBeacons;
using Events.Services.Login;
using MvvmCross.Platform.UI;
using ScheduleComponent = Events.Components.Impl.ScheduleComponent;

namespace Events.ViewModels
{
    public class MainMenuViewModel : BaseViewModel
    {
        /// <summary>
        /// Carries only the selected item's id, written by SaveState and read back by ReloadState.
        /// </summary>
        public sealed class SavedState
        {
            public int SelectedItemId { get; set; }
        }
        
        /// <summary>
        /// Derived from the hash code of the schedule component type's full name.
        /// </summary>
        public static int ScheduleComponentId
        {
            get { return typeof (ScheduleComponent).FullName.GetHashCode(); }
        }

        #region Служебные константы

        public static class ResourcesNames
        {
            public const string BackgroundImage = "menu_background";
            public const string ConferenceLogoImage = "menu_logo";
        }

        #endregion

        #region Поля Класса

        public const string MenuItemRequestTag = "menu_item";

        private readonly ItemsObservableCollection<IMenuItem> _menuItems;
        private readonly NotificationCenter _notificationCenter;
        private readonly IAnalyticsService _analiticsService;
        private readonly IConferenceManager _conferenceManager;
        private readonly IMvxWebBrowserTask _browserTask;
        private readonly IAppSettings _appSettings;
        private readonly IPlatformInfo _platformInfo;
        private readonly IBluetoothNotificationService _bluetothNotificationService;
        private BluetoothState _bluetoothState;
        private LocationAuthorizationStatus _authorizationStatus;

        /// <summary>
        /// Storing the token keeps the subscription alive, since MvvmCross messenger subscriptions
        /// are held weakly by default.
        /// </summary>
        private readonly MvxSubscriptionToken _userAclChangedSubscription;

        #endregion

        #region Свойства

        private readonly MenuFooter _footer;

        #endregion

        #region Инициализация

        public MainMenuViewModel(NotificationCenter notificationCenter,
            IAnalyticsService analiticsService, IConferenceManager conferenceManager,
            IAppSettings appSettings, IMvxWebBrowserTask browserTask, IPlatformInfo platformInfo,
            IBluetoothNotificationService bluetothNotificationService, IMvxMessenger messenger)
        {
            _appSettings = appSettings;
            _notificationCenter = notificationCenter;
            _analiticsService = analiticsService;
            _conferenceManager = conferenceManager;
            _browserTask = browserTask;
            _platformInfo = platformInfo;
            _bluetothNotificationService = bluetothNotificationService;

            // Any user info change rebuilds the menu on the main thread, which reapplies the ACL
            // filter with the new permissions.
            _userAclChangedSubscription = messenger.SubscribeOnMainThread<UserInfoChangedMessage>(msg => InitializeMenuItems());

            // A current conference is required; the properties below read
            // CurrentConference.Settings without null checks.
            if (_conferenceManager.CurrentConference == null)
                throw new InvalidOperationException("_conferenceManager.CurrentConference is null");

            _menuItems = new ItemsObservableCollection<IMenuItem>();
            // Attached once here; the handler enforces single selection across every item the
            // collection holds.
            _menuItems.ItemChangedEventHandler += MenuItems_ItemChangedEventHandler;

            _footer = new MenuFooter(_conferenceManager, analiticsService, appSettings, browserTask);
        }

        public IAppSettings AppSettings { get { return _appSettings; } }

        /// <summary>
        /// Label для версии приложения и прочей информации
        /// </summary>
        public MenuFooter Footer
        {
            get { return _footer; }
        }

        /// <summary>
        /// Runs from InitFromBundle, filling the items and footer from the current conference
        /// settings.
        /// </summary>
        private void Init()
        {
            FillMenuItems(_conferenceManager.CurrentConference.Settings.UIComponents);
            ConfigureFooter();
        }

        /// <summary>
        /// UTM parameters are added only for Release builds; e.g. conference id 42 gives
        /// utm_source=mobile-app&amp;utm_medium=sidemenubanner&amp;utm_campaign=42, while other
        /// builds get an empty query.
        /// </summary>
        private string TrackLogoClickQuery
        {
            get
            {
                return _appSettings.Build == BuildConfiguration.Release
                    ? string.Format("utm_source={0}&utm_medium={1}&utm_campaign={2}", "mobile-app", "sidemenubanner", _conferenceManager.CurrentConference.Id)
                    : string.Empty;
            }
        }

        public ClickableConferenceLogo Logo
        {
            get
            {

                // A new logo object is built on every read, so after an update the raised Logo
                // change yields one built from the new settings.
                return new ClickableConferenceLogo(_conferenceManager.CurrentConference.Settings.Logo, _browserTask,
                                                      _analiticsService, TrackLogoClickQuery);
            }
        }

        public string LogoUrl
        {
            get
            {
                // A configured URL gets the lowercased platform name appended after a dash, e.g.
                // URL "L" on a platform value named Foo becomes "L-foo"; with no URL the bundled
                // resource name is returned.
                var logoUrl = _conferenceManager.CurrentConference.Settings.MenuLogoUrl;
                if (!string.IsNullOrEmpty(logoUrl))
                {
                    return logoUrl + "-" + _platformInfo.Platform.ToString().ToLower();
                }
                return "res:events_logo";
            }
        }

        public void ConfigureFooter()
        {
            // Pushes the current logo URL into the footer, forces all of the footer's bindings to
            // refresh, then notifies LogoUrl here.
            _footer.LogoUrl = LogoUrl;
            ((MvxNotifyPropertyChanged)_footer).RaiseAllPropertiesChanged();
            this.RaisePropertyChanged("LogoUrl");
        }

        #endregion

        #region Автоподписка Событий

        public void SubscribeGlobalEvents()
        {
            // The same handler delegate is passed to RemoveObserver in UnsubscribeGlobalEvents,
            // which is what lets the observer be removed.
            _notificationCenter.AddObserverForNotification(StandartNotificationsList.UpdateApplied, OnUpdateApplied, null);
            _bluetothNotificationService.Start();
        }

        public void UnsubscribeGlobalEvents()
        {
            _notificationCenter.RemoveObserver(StandartNotificationsList.UpdateApplied, OnUpdateApplied);
            _bluetothNotificationService.Stop();
        }

        #endregion

        #region overrides

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);

            Init();
        }

        /// <summary>
        /// Requires a selected item; Start or a click sets one.
        /// </summary>
        public SavedState SaveState()
        {
            return new SavedState
                {
                    SelectedItemId = _selectedItem.Id,
                };
        }

        public void ReloadState(SavedState state)
        {
            // Looks the saved id up among the current items; if none matches, the selection
            // becomes null and Start falls back to the schedule item.
            _selectedItem = MenuItems.FirstOrDefault(item => item.Id == state.SelectedItemId);
        }
        #endregion

        private void InitializeMenuItems()
        {
            // Components are read on the calling thread, the rebuild on the main thread. The
            // selection is captured before FillMenuItems clears the list so it can be restored by
            // id afterwards.
            var components = _conferenceManager.CurrentConference.Settings.UIComponents;
            InvokeOnMainThread(() =>
                {
                    var selected = _selectedItem;
                    FillMenuItems(components);
                    RaisePropertyChanged(() => MenuItems);
                    SetSelectedItemOrDefault(selected, OnItemSelected);
                });
        }

        private void FillMenuItems(IEnumerable<UIComponent> components)
        {
            // Cleared first, so each rebuild replaces the items instead of appending.
            MenuItems.Clear();

            // With no user or no ACL the permission list is empty, so only unrestricted components
            // pass the filter below.
            var permissions = _conferenceManager.CurrentConference.User?.Acl?.Permissions ?? Enumerable.Empty<int>().ToList().AsReadonly();

            // A component is shown when it has no permission list, an ACL equal to Acl.Empty, or
            // at least one permission the user holds. E.g. component permissions [3, 5] with user
            // [5] is shown; with user [] it is hidden.
            var result = components.Where(c => c.Acl?.Permissions == null
                                               || Acl.Equals(c.Acl, Acl.Empty)
                                               || c.Acl.Permissions.Any(p => permissions.Contains(p)))
                                   .Select(c => new MenuItem(c));

            MenuItems.AddRange(result);

            // Branded apps get no exit entry; for any other kind it is added last, with a top
            // border.
            if (AppEnvironment.ApplicationKind != ApplicationKind.Branded)
            {
                MenuItems.Add(new ExitMenuItem(true));
            }
        }

        public override void Start()
        {
            base.Start();
            // Applies the restored or default selection; when that differs from _selectedItem,
            // OnItemSelected runs the chosen item's click command.
            SetSelectedItemOrDefault(_selectedItem, OnItemSelected);

            _bluetoothState = BluetoothState.Unknown;
            _authorizationStatus = LocationAuthorizationStatus.Unknown;
        }

        #region Bindings

        public IObservableCollection<IMenuItem> MenuItems
        {
            get { return _menuItems; }
        }

        public ICommand MenuItemClick
        {
            get
            {
                // A new command is created on each read.
                return new MvxCommand<IMenuItem>(ClickItem);
            }
        }


        void ClickItem(IMenuItem item)
        {
            // The menu is closed first, and the item is selected in the close callback.
            CloseMenu(() => OnItemSelected(item));
        }


        #endregion

        #region Actions

        private void OnItemSelected(IMenuItem item)
        {
            _selectedItem = item;
            // Runs the item's own click command; for the exit item this closes the conference and
            // navigates away.
            item.MenuButtonClick.Execute(null);
        }

        #endregion

        #region Website Button
        public ICommand ShowWebsiteCommand
        {
            get
            {
                // Built once; CanShowWebSite is its can-execute check.
                _showWebsiteCommand = _showWebsiteCommand
                                      ?? new MvxCommand(ShowWebSite, CanShowWebSite);
                return _showWebsiteCommand;
            }
        }

        /// <summary>
        /// Enabled only when the logo setting is on and either no custom menu logo is set or the
        /// custom logo has a target link.
        /// </summary>
        public bool CanShowWebSite()
        {
            return BravodorLogoEnabled &&
                   (string.IsNullOrEmpty(_conferenceManager.CurrentConference.Settings.MenuLogoUrl) ||
                    _conferenceManager.CurrentConference.Settings.MenuLogoTarget != null);
        }

        private void ShowWebSite()
        {
            // Set true for the duration of the call and reset in finally, so the flag drops back
            // even if opening the browser throws.
            ShowWebsiteClicked = true;
            try
            {
                if (string.IsNullOrEmpty(_conferenceManager.CurrentConference.Settings.MenuLogoUrl))
                {
                    _analiticsService.TrackDevSiteOpenedEvent();
                    // No custom logo: opens the default site URL from resources, adding the UTM
                    // query only in Release builds.
                    var ub = new UriBuilder(Strings.SideBar_logoURL);
                    if (_appSettings.Build == BuildConfiguration.Release)
                    {
                        ub.Query = string.Format("utm_source={0}&utm_medium={1}&utm_campaign={2}", "mobile-app",
                                                 "sidemenubanner",
                                                 _conferenceManager.CurrentConference.Id);
                    }
                    _browserTask.ShowWebPage(ub.Uri.AbsoluteUri);
                }
                else
                {
                    // Custom logo: opens its target when one is set; otherwise nothing is opened.
                    if (_conferenceManager.CurrentConference.Settings.MenuLogoTarget != null)
                        _browserTask.ShowWebPage(_conferenceManager.CurrentConference.Settings.MenuLogoTarget.AbsoluteUri);
                }
            }
            finally
            {
                ShowWebsiteClicked = false;
            }
        }

        private bool _showWebsiteClicked;

        public bool ShowWebsiteClicked
        {
            get { return _showWebsiteClicked; }
            private set
            {
                if (_showWebsiteClicked == value) return;
                _showWebsiteClicked = value;
                RaisePropertyChanged(() => ShowWebsiteClicked);
            }
        }

        #endregion

        #region Common Bindings

        public MvxColor MenuTextColor
        {
            get { return _conferenceManager.CurrentConference.Settings.MenuTextColor; }
        }

        public string ConferenceTitle
        {
            get { return _conferenceManager.CurrentConference.Settings.Title; }
        }

        public bool BravodorLogoEnabled
        {
            get { return _conferenceManager.CurrentConference.Settings.BravodorLogoEnabled; }
        }

        private IMenuItem _selectedItem;
        private ICommand _showWebsiteCommand;
        public string ConferenceColor
        {
            get { return _conferenceManager.CurrentConference.Settings.ConferenceColor; }
        }

        public int ConferenceId
        {
            get { return _conferenceManager.CurrentConference.Id; }
        }
        #endregion

        #region Память о выбранном пункте

        private void MenuItems_ItemChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // Если какая-либо из кнопок была выделена, то выделения остальных необходимо убрать.
            var menuItem = sender as IMenuItem;
            // Acts only when an item becomes selected. The deselections below raise their own
            // change events, which fail this check, so the handler does not cascade.
            if (menuItem != null && e.PropertyName == NameOf.Property(() => menuItem.IsItemSelected) && menuItem.IsItemSelected)
            {
                foreach (var menuButton in MenuItems)
                {
                    if (menuButton != menuItem)
                    {
                        menuButton.IsItemSelected = false;
                    }
                }
            }
        }

        public void StopMenuItemsAnalyticsTracking()
        {
            // Clears the selection of every item, including the exit entry.
            foreach (var menuButton in MenuItems)
            {
                menuButton.IsItemSelected = false;
            }
        }

        public void ShowTimeTable()
        {
            // The exact type match skips the exit item and any subclass; First throws when no
            // schedule item exists, e.g. when the ACL filter removed it.
            var menu = MenuItems.Where(i => typeof(MenuItem).Equals(i.GetType()))
                .Cast<MenuItem>().First(m => m.Component.ViewModelType.Equals(typeof(ScheduleViewModel)));
            menu.ShowAutomatically();
        }

        public void ShowEditCompanyInfo()
        {
            var menu = MenuItems.Where(i => typeof(MenuItem).Equals(i.GetType()))
                .Cast<MenuItem>().FirstOrDefault(m => m.Component.GetType().Equals(typeof(NetworkingComponent)));
            // Does nothing when the networking item is not in the menu.
            if (menu != null)
            {
                menu.OnClick();
            }
        }
        #endregion

        public string BackgroundUrl
        {
            get { return this._conferenceManager.CurrentConference.Settings.Logo.BackgroundUrl; }
        }

        private void OnUpdateApplied(object sender, NotificationEventArgs e)
        {
            // The notification is marshalled to the main thread before rebuilding the menu and
            // refreshing the title, logo, background and footer bindings.
            InvokeOnMainThread(() =>
                {
                    InitializeMenuItems();
                    this.RaisePropertyChanged(() => ConferenceTitle);
                    this.RaisePropertyChanged(() => BravodorLogoEnabled);
                    this.RaisePropertyChanged(() => BackgroundUrl);
                    this.RaisePropertyChanged(() => Logo);
                    ConfigureFooter();
                });
        }

        private void SetSelectedItemOrDefault(IMenuItem item, Action<IMenuItem> onSelectionChanged)
        {
            // Resolution order: the given item's id if still present, else the schedule
            // component's item, else nothing.
            IMenuItem defaultItem = null;
            if (item != null)
                defaultItem = FindMenuItem(item.Id);
            if (defaultItem == null)
                defaultItem = FindMenuItem(typeof(ScheduleComponent));
            // Only MenuItem instances get selection marks; the exit item keeps its state.
            var menuItems = MenuItems.Where(i => i is MenuItem).Cast<MenuItem>();
            foreach (var menuItem in menuItems)
            {
                var isSelected = defaultItem != null && menuItem.Id == defaultItem.Id;
                menuItem.IsItemSelected = isSelected;
            }
            // The callback fires only when the resolved item differs from the one passed in. E.g.
            // previous id 7 no longer present resolves to the schedule item and the callback runs
            // with it; previous item still present sets the marks without a callback.
            if ((item == null && defaultItem != null) || ((defaultItem != null) && (item.Id != defaultItem.Id)))
            {
                if (onSelectionChanged != null)
                    onSelectionChanged(defaultItem);
            }

        }

        private IMenuItem FindMenuItem(Type componentType)
        {
            var all = MenuItems.Where(i => typeof(MenuItem).Equals(i.GetType()))
                .Cast<MenuItem>();
            // Matches the component's runtime type exactly, so subclasses of componentType are not
            // found.
            return all.FirstOrDefault(vm => componentType.Equals(vm.Component.GetType()));
        }

        private IMenuItem FindMenuItem(int id)
        {
            return MenuItems.FirstOrDefault(i => i.Id == id);
        }
    }
}
