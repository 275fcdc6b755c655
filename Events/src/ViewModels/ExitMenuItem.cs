/*
 * Menu entry that leaves the current event. Clicking marks it selected, sends an analytics event
 * chosen by the application kind, closes the current conference and navigates to the default view
 * model type resolved from the container. The touch and untouch commands set IsItemTouched, and
 * Alpha combines the touched and selected state into the item's opacity. A single static
 * appearance with a top border is shared across instances and returned only when the item was
 * built with showTopBorder.
 */
using System.Windows.Input;
using Events.Analytics;
using Events.AppSettings;
using Events.AppSettings.Configuration;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.ViewModels
{
    internal sealed class ExitMenuItem : MvxNavigatingObject, IExitMenuItem
    {
        /// <summary>
        /// IconId exposes the first character of this string.
        /// </summary>
        private const string _exitIcon = "j";

        private readonly bool _showTopBorder;
        private MvxCommand _clickCommand;
        private MvxCommand _touchCommand;
        private MvxCommand _unTouchCommand;
        private bool _isItemSelected;

        public ExitMenuItem(bool showTopBorder)
        {
            _showTopBorder = showTopBorder;
        }

        public int Id { get { return -1; } }
        /// <summary>
        /// Fully opaque while touched or selected, otherwise 0.75. IsItemTouched raises no change
        /// notification, so a bound Alpha refreshes only when IsItemSelected changes.
        /// </summary>
        public double Alpha { get { return IsItemTouched || IsItemSelected ? 1 : 0.75; } }

        public string Icon { get { return _exitIcon; } }
        public char IconId { get { return _exitIcon[0]; } }

        public bool IsItemSelected
        {
            get { return _isItemSelected; }
            set
            {
                // Skips notifications when the value is unchanged; otherwise Alpha and Icon are
                // re-raised with it, since Alpha depends on selection.
                if (_isItemSelected == value) return;
                _isItemSelected = value;
                RaisePropertyChanged(() => IsItemSelected);
                RaisePropertyChanged(() => Alpha);
                RaisePropertyChanged(() => Icon);         
            }
        }

        public  bool IsItemTouched { get; set; }

        public ICommand MenuButtonClick
        {
            get
            {
                // Built on first access and reused afterwards, so bindings always get the same
                // command instance.
                _clickCommand = _clickCommand ?? new MvxCommand(Click);
                return _clickCommand;
            }
        }

        public ICommand MenuButtonTouch
        {
            get
            {
                _touchCommand = _touchCommand ?? new MvxCommand(() => SetTouched(true));
                return _touchCommand;
            }
        }

        public ICommand MenuButtonUntouch
        {
            get
            {                
                _unTouchCommand = _unTouchCommand ?? new MvxCommand(() => SetTouched(false));
                return _unTouchCommand;
            }
        }

        public string Name { get { return Strings.Menu_exit; } }

        private void SetTouched(bool touched)
        {
            IsItemTouched = touched;
        }

        private void Click()
        {
            IsItemSelected = true;
            var conferenceManager = Mvx.Resolve<IConferenceManager>();
            // The title is read before CloseConference is called so it can be sent with the
            // analytics event.
            var confName = conferenceManager.CurrentConference.Settings.Title;
            // Only the multi-event and authorized-access kinds send an event; any other kind goes
            // straight to closing the conference.
            switch (Mvx.Resolve<IAppSettings>().ApplicationKind)
            {
                case ApplicationKind.MultiEvent:
                    AnalyticsEvents.MultiEvent.OtherEventsButtonPressed(confName)
                                   .TrackOn(Mvx.Resolve<IAnalyticsService>());
                    break;
                case ApplicationKind.AuthorizedAccess:
                    AnalyticsEvents.PinAccess.OtherEventsButtonPressed(confName)
                                   .TrackOn(Mvx.Resolve<IAnalyticsService>());
                    break;
            }
            conferenceManager.CloseConference();
            // Holds the view model type to show after the conference is closed.
            var isMultiEventApp = Mvx.Resolve<AppStartDelegates.IDefaultViewModelResolver>().DefaultViewModelType;
            ShowViewModel(isMultiEventApp);
        }

        public MenuItemAppearance Appearance
        {
            get
            {
                // Without a top border a new default appearance is created on each read.
                return _showTopBorder ? _exitAppearance : new MenuItemAppearance();
            }
        }

        private static readonly MenuItemAppearance _exitAppearance = new MenuItemAppearance { Border = MenuItemAppearance.BorderType.Top };
    }
}
