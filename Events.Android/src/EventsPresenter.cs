/*
 * Routes MvvmCross view-model requests on Android either into registered component containers
 * (hosts) or into new activities. A user-action request that arrives before a MainMenuViewModel
 * host is registered is queued; Register replays the queue once that host exists. OnShow then
 * picks a host, handles modal and "POP" requests, and otherwise shows the request through a host
 * or the base presenter. A static flag records whether the menu screen is up, and it decides
 * whether a MainMenuViewModel request reopens the menu inside its host or starts the activity. A
 * close-conference hint optionally resets all hosts and restarts the app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Events.Android.Presentation;
using Events.AppSettings;
using Events.Components.CustomNavigation;
using Events.Android.Views;
using Events.Logging;
using Events.Navigation.Presentation;
using Events.ViewModels;

namespace Events.Android
{
    internal class EventsPresenter : MvxAndroidViewPresenter,
        ICustomPresenter
    {
		/// <summary>
		/// Intent extra key under which IntentForModalView stores the serialized request; it is
		/// public so code outside this class can read the extra with the same key.
		/// </summary>
		public const string ModalExtrasKey = "ModalExtras";
        private readonly ILogger _logger;
        /// <summary>
        /// Static and volatile, so every presenter instance sees one value. It is set when the menu
        /// activity is started or an InternalConferencePresenter registers, and cleared by
        /// Unregister of such a host, MenuHidden and ClearHosts.
        /// </summary>
        private static volatile bool _isMenuOpened;
		public const string BackNavigationAction = "local.BackInConference";
        /// <summary>
        /// View-model type to host. Register keeps the first host added for a type, and Unregister
        /// removes every key that maps to a host. Having a MainMenuViewModel key is what marks the
        /// menu shell as ready.
        /// </summary>
        private readonly Dictionary<Type, IComponentContainer> _hostDictionary =
            new Dictionary<Type, IComponentContainer>();
        /// <summary>
        /// Holds user-action requests received before the menu host existed; Register replays them
        /// first-in, first-out.
        /// </summary>
        private readonly Queue<MvxViewModelRequest> _showQueue = new Queue<MvxViewModelRequest>();
        private object _sync = new object();

        public EventsPresenter()
        {
            _logger = LoggerFactory.Create<EventsPresenter>();
        }

        /// <summary>
        /// Only user-action requests are deferred. Requests with no RequestedBy, or from other
        /// sources, go to OnShow at once, even before any host is registered.
        /// </summary>
        public override void Show(MvxViewModelRequest request)
        {
            _logger.Debug(string.Format("Show request of type {0}", request.ViewModelType.Name));
            if (request.RequestedBy != null
                && request.RequestedBy.Type == MvxRequestedByType.UserAction)
            {
                if (!_hostDictionary.ContainsKey(typeof (MainMenuViewModel)))
                {
                    lock (_showQueue)
                    {
                        _logger.Debug("Show: _showQueue.Enqueue");
                        _showQueue.Enqueue(request);
                    }
                    return;
                }
            }
            _logger.Debug("Show: OnShow");
            OnShow(request);
        }

        /// <summary>
        /// A "CLEAR_TOP" presentation value, whatever its value, makes the new activity start a
        /// fresh task and clear the existing back stack.
        /// </summary>
        protected override Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            var intent = base.CreateIntentForRequest(request);
            if (request.PresentationValues != null
                && request.PresentationValues.ContainsKey("CLEAR_TOP"))
            {
                intent.AddFlags(ActivityFlags.ClearTask
                    | ActivityFlags.ClearTop
                    | ActivityFlags.NewTask
                    | ActivityFlags.SingleTop);
            }
            return intent;
        }

        public override void ChangePresentation(MvxPresentationHint hint)
        {
			var appKind = Mvx.Resolve<IAppSettings>().ApplicationKind;
		    _logger.Info(string.Format("ChangePresentation: hint={0}; appKind={1}", hint, appKind));
			// Exact type comparison, so a subclass of the hint falls through to the base
			// presenter.
			if(typeof(CloseConferencePresentationHint).Equals(hint.GetType()))
			{
				if(appKind == ApplicationKind.Customer)
				{
					// force GC for free additional memory before starting StartScanActivity
					GC.Collect();
	                // The Customer kind always starts StartScanView first; for other kinds only
	                // the finish and the optional restart below happen.
	                using (var intent = new Intent(Activity, typeof(StartScanView)))
	                {
	                    intent.AddFlags(ActivityFlags.ClearTop);
	                    Show(intent);
	                }
				}
				// The activity resolved here is the one finished at the end, for every app kind.
				var topActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
				var closeHint = hint as CloseConferencePresentationHint;
				if(closeHint.FromMenu)
				{
					// Hosts are cleared before Start so the restarted flow registers fresh
					// containers rather than finding the stale ones.
					ClearHosts();
					Mvx.Resolve<IMvxAppStart>().Start();
				}
				topActivity.Finish();
			}
			else
			{
				base.ChangePresentation(hint);
			}
        }

        private void OnShow(MvxViewModelRequest request)
        {
            _logger.Debug("OnShow");
            var host = GetHost(request);
			var isMenuItemClicked = (request.RequestedBy != null
			                         && request.RequestedBy.AdditionalInfo != null
			                         && request.RequestedBy.AdditionalInfo == "menu_item");
            // The request is moved to the menu host in three cases: a "menu_item" click, no host
            // found while a menu host exists, or any user action while a menu host exists. For
            // example, a user-action request for a type with its own host still goes to the menu
            // host when one is registered.
            if (isMenuItemClicked
                || (host == null && _hostDictionary.ContainsKey(typeof (MainMenuViewModel)))
                || (request.RequestedBy != null
                    && request.RequestedBy.Type == MvxRequestedByType.UserAction
                    && _hostDictionary.ContainsKey(typeof (MainMenuViewModel))))
            {
                host = _hostDictionary[typeof (MainMenuViewModel)];
            }

            // IsShowModal and the "Slide" animation entry below both index this dictionary, so it
            // must not be null.
            if (request.PresentationValues == null)
                request.PresentationValues = new Dictionary<string, string>();

            if (IsShowModal(request))
            {
                _logger.Debug("OnShow: IsShowModal");
                ShowModal(request);
                return;
            }

            // A "POP" request goes back one level in the menu host. Without that host, the top
            // activity is finished instead.
            if (request.RequestedBy != null
                && request.RequestedBy.AdditionalInfo == "POP")
            {
				IComponentContainer hostToPop;
                if (_hostDictionary.TryGetValue(typeof(MainMenuViewModel), out hostToPop))
                {
					_logger.Debug("OnShow: container.Pop");
	                hostToPop.Pop(request);
                }
                else
                {
                    var topActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                    if (topActivity is NetworkingLoginView)
                    {
                        // This request has no RequestedBy, so Show passes it straight to OnShow
                        // without queueing.
                        var userAccountRequest = new MvxViewModelRequest(typeof(MainMenuViewModel), null, null, null);
                        _logger.Debug("OnShow: topActivity is NetworkingLoginView");
                        Show(userAccountRequest);
                    }
					_logger.Debug("OnShow: topActivity.Finish()");
					topActivity.Finish();
                }
                return;
            }

            if (request.RequestedBy != null
                && request.ViewModelType != typeof (MainMenuViewModel))
            {
                // Menu clicks switch content without the slide animation; every other request
                // coming from a navigation source gets one.
                if (!isMenuItemClicked)
                {
                    request.PresentationValues.Add("Events.Android.EventsPresenter.AnimationKey", "Slide");
                }
                if (host != null)
                {
                    _logger.Debug("OnShow: host.Show");
                    host.Show(request, false);
                }
                else
                {
                    _logger.Debug("OnShow: base.Show");
                    base.Show(request);
                }
            }
            else if (request.ViewModelType == typeof (MainMenuViewModel))
            {
                // While the menu screen is up, a MainMenuViewModel request is handed to its host
                // rather than starting a second menu activity.
                if (_isMenuOpened)
                {
                    if (host != null)
                    {
                        _logger.Debug("OnShow: host.ShowMenu");
                        host.ShowMenu(request);
                    }
                    else
                    {
                        // корректного поведение быть не может - что имеем - то имеем :(
                        _logger.Warning("OnShow: _isMenuOpened is true but host is null!");
                    }
                }
                else
                {
                    base.Show(request);
                    _isMenuOpened = true;
                    _logger.Debug("OnShow: OnShow false");
                }
            }
            else if (host != null && host.Show(request, false))
            {
                _logger.Debug("OnShow: just return");
                return;
            }
            else
            {
                _logger.Debug("OnShow: base.Show");
                base.Show(request);
            }
        }

        /// <summary>
        /// An exact key match on the requested type wins. After that, "menu_item" maps to the menu
        /// host, and "segment_item" matches a host whose key type name, as given by Type.ToString,
        /// equals the "segment_item" parameter value.
        /// </summary>
        private IComponentContainer GetHost(MvxViewModelRequest request)
        {
            if (request.ViewModelType != null && _hostDictionary.ContainsKey(request.ViewModelType))
            {
                return _hostDictionary[request.ViewModelType];
            }
            if (request.RequestedBy != null
                && request.RequestedBy.AdditionalInfo != null)
            {
                if (request.RequestedBy.AdditionalInfo == "menu_item")
                {
                    return _hostDictionary[typeof(MainMenuViewModel)];
                }
                if (request.RequestedBy.AdditionalInfo == "segment_item")
                {
                    var itemType = request.ParameterValues["segment_item"];
                    foreach (var hostDictionaryKey in _hostDictionary.Keys)
                    {
                        if (hostDictionaryKey.ToString() == itemType)
                        {
                            return _hostDictionary[hostDictionaryKey];
                        }
                    }
                }
            }
            return null;
        }

        public void Unregister(IComponentContainer host)
        {
            lock (_sync)
            {
                // The matching pairs are copied into a list first so entries can be removed from
                // the dictionary while iterating.
                var pairs = _hostDictionary.Where(p => p.Value == host).ToList();
                foreach (var component in pairs)
                {
                    _hostDictionary.Remove(component.Key);
                    if (host is InternalConferencePresenter)
                    {
                        _isMenuOpened = false;
                        _logger.Info("Unregister host");
                    }
                }
            }
        }

        /// <summary>
        /// Registration happens before the queue is drained, so replayed requests can already
        /// resolve to the new host. OnShow runs on the caller's thread while both locks are held.
        /// </summary>
        public void Register(Type viewModelType, IComponentContainer host)
        {
            lock (_sync)
            {
                if (host is InternalConferencePresenter)
                {
                    _isMenuOpened = true;
                    _logger.Info("Register host");
                }
                if (!_hostDictionary.ContainsKey(viewModelType))
                {
                    _hostDictionary.Add(viewModelType, host);
                }
                if (_hostDictionary.ContainsKey(typeof (MainMenuViewModel)))
                {
                    lock (_showQueue)
                    {
                        while (_showQueue.Count > 0)
                        {
                            OnShow(_showQueue.Dequeue());
                        }
                    }
                }
            }
        }

        public void MenuHidden()
        {
            _isMenuOpened = false;
            _logger.Info("MenuHidden false");
        }

        /// <summary>
        /// No lock is taken here, unlike Register and Unregister.
        /// </summary>
        public void ClearHosts()
        {
            _hostDictionary.Clear();
            _isMenuOpened = false;
            _logger.Info("ClearHosts false");
        }

		private bool IsShowModal(MvxViewModelRequest request)
		{
			var presentationValues = request.PresentationValues;
			// True only for NavigationType exactly "Modal". A request without that key shows
			// normally.
			return presentationValues.ContainsKey("NavigationType") &&
				   "Modal".Equals(presentationValues["NavigationType"]);
		}

		private void ShowModal(MvxViewModelRequest request)
		{
			// The application context is used, not an activity. Android requires the NewTask flag
			// when starting an activity from such a context, which both branches add.
			var context = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
			
			if(typeof(UniversalWebViewModel).Equals(request.ViewModelType))
			{
				// The whole request is serialized into the intent extra, so ModalView receives it
				// as text rather than through the usual view-model request route.
				var requestText = Mvx.Resolve<IMvxNavigationSerializer>().Serializer.SerializeObject(request);
				using (var intent = IntentForModalView(context, requestText))
				{
					context.StartActivity(intent);
				}
			}
			else 
			{
				using (var intent = CreateIntentForRequest(request)
							.AddFlags(ActivityFlags.NewTask))
				{
					context.StartActivity(intent);
				}
			}
		}
		private Intent IntentForModalView(Context context, string requestText)
		{
			return new Intent(context, typeof (ModalView))
				.PutExtra(ModalExtrasKey, requestText)
				.AddFlags(ActivityFlags.NewTask);
		}
    }
}
