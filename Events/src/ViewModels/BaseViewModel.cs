/*
 * Base for view models that adds result passing between screens, culture-change refresh, a title
 * with change notification and shared close and menu commands. A caller opens a child with
 * ShowViewModelForResult, which puts a fresh token in the navigation bundle and subscribes to
 * result messages. The child reads that token in InitFromBundle, and its SendResult publishes a
 * message with it through the messenger, which the caller's callback matches. Culture changes
 * arrive as messenger messages and make every bound property refresh.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Input;
using Events.Presentation;
using Events.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.ViewModels
{
    public abstract class BaseViewModel : BaseTrackableViewModel, INamedViewModel
    {
        private const string ResultTokenArg = "__result_token";

        /// <summary>
        /// Kept in a field because a default MvvmCross messenger subscription lives only while its
        /// token is referenced.
        /// </summary>
        private readonly MvxSubscriptionToken _cultureChangedSubscription;
        private readonly IMvxMessenger _messanger;

        private ICommand _closeCommand;
        private ICommand _menuClick;
        private string _resultToken;
        private string _title = string.Empty;

        protected BaseViewModel()
        {
            _messanger = Mvx.Resolve<IMvxMessenger>();
            _cultureChangedSubscription = _messanger.Subscribe<CultureChangedMessage>(OnCultureChangedMessage);
        }

        public event EventHandler<CultureChangedEventArgs> CultureChanged;

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);

            if (parameters?.Data == null)
                return;

            // A missing key leaves _resultToken null, which SendResult rejects.
            parameters.Data.TryGetValue(ResultTokenArg, out _resultToken);
        }

        protected void CloseToRoot()
        {
            ChangePresentation(new CloseToRootPresentationHint(this));
        }

        protected void ShowViewModelForResult<TViewModel>(Action resultHandler, IMvxBundle parameters = null, IMvxBundle presentation = null, MvxRequestedBy requestedBy = null)
            where TViewModel : BaseViewModel
        {
            // The parameterless handler is wrapped to ignore an object result, pairing with the
            // parameterless SendResult that sends null.
            ShowViewModelForResult<TViewModel, object>(_ => 
                resultHandler(), 
                parameters, 
                presentation, 
                requestedBy);
        }

        protected void ShowViewModelForResult<TViewModel, TResult>(Action<TResult> resultHandler, IMvxBundle parameters = null, IMvxBundle presentation = null, MvxRequestedBy requestedBy = null)
            where TViewModel : BaseViewModel
        {
            // A new GUID per call lets several pending requests share one message type and still
            // be told apart by the token check in callback.
            var resultToken = Guid.NewGuid().ToString();

            parameters = parameters ?? new MvxBundle();
            // Add throws if the supplied bundle already holds a result token, so one bundle cannot
            // serve two result requests.
            parameters.Data.Add(ResultTokenArg, resultToken);

            void callback(ViewModelResultMessage<TResult> msg)
            {
                if (msg.Token != resultToken) return;

                MvxTrace.TaggedTrace(GetType().Name,
                    () => $"Handle result message: token={msg.Token} result={msg.Result}");

                resultHandler(msg.Result);
            }

            // A strong reference is needed because nothing else keeps this local callback alive.
            _messanger.Subscribe<ViewModelResultMessage<TResult>>(callback, MvxReference.Strong);

            ShowViewModel<TViewModel>(parameters, presentation, requestedBy);
        }

        protected void SendResult()
        {
            SendResult<object>(null);
        }

        protected void SendResult<TResult>(TResult result)
        {
            if (_resultToken == null)
                throw new InvalidOperationException("View model should be shown via `ShowViewModelForResult` to return result.");

            MvxTrace.TaggedTrace(GetType().Name,
                    () => $"Sending result message: token={_resultToken} result={result}");

            // Only the caller whose callback holds this same token runs its handler.
            _messanger.Publish(new ViewModelResultMessage<TResult>(this, _resultToken, result));
        }

        public virtual string ScreenName { get; protected set; }

        public virtual string Title
        {
            get { return _title; }
            set
            {
                // Equal values return early so bindings get no PropertyChanged.
                if (_title == value)
                {
                    return;
                }

                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        #region Commands

        public ICommand CloseCommand
        {
            // Commands are created on first read and then reused, so bindings always get the same
            // instance.
            get { return _closeCommand ?? (_closeCommand = new MvxCommand(() => Close(this))); }
        }

        public ICommand MenuClick
        {
            get { return _menuClick ?? (_menuClick = new MvxCommand(OpenMenu)); }
        }

        #endregion

        public virtual void Resume()
        {
            
        }

        public virtual void Pause()
        {
        }

        public virtual void OpenMenu()
        {
            this.OpenSideMenu();
        }

        public virtual void CloseMenu(Action action)
        {
            this.CloseSideMenu(action);
        }

        public virtual void ToMainScreen()
        {
            ChangePresentation(new ToMainScreenPresentationHint(this));
        }

        protected virtual void OnCultureChanged(CultureInfo culture)
        {
            MvxTrace.TaggedTrace(GetType().Name, () => $"Current culture changed to {culture.Name}");
            // Every property is re-raised so localized text in bindings is read again before
            // CultureChanged lets subscribers do their own work.
            RaiseAllPropertiesChanged();

            CultureChanged?.Invoke(this, new CultureChangedEventArgs(culture));
        }

        void OnCultureChangedMessage(CultureChangedMessage message)
        {
            OnCultureChanged(message.AppCultureInfo);
        }

        /// <summary>
        /// Sealed, so subclasses set ScreenName to change what is tracked.
        /// </summary>
        protected sealed override string TrackingScreen => ScreenName;

        public sealed class CultureChangedEventArgs : EventArgs
        {
            public CultureChangedEventArgs(CultureInfo culture)
            {
                Culture = culture;
            }

            public CultureInfo Culture { get; }
        }
    }
}
