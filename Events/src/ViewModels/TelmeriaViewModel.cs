/*
 * Backs a help screen whose options (FAQ, conversation, phone call) come from parameters read in
 * InitFromBundle. The Hint text is chosen from which options are enabled, and phone support also
 * requires the system service to report the number as callable. Each command is created lazily on
 * first access and forwards to the ITelmeria service or the phone service; the FAQ and
 * conversation commands take the current view as their parameter.
 */
using System;
using System.Windows.Input;
using Events.Components.Impl;
using Events.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;

namespace Events.ViewModels
{
    public sealed class TelmeriaViewModel : BaseViewModel
    {
        private readonly ITelmeria _telmeria;
        private readonly ISystemServices _phone;
        private readonly Lazy<ICommand> _callPhoneCommandCreator;
        private readonly Lazy<ICommand> _openFaqCommandCreator;
        private readonly Lazy<ICommand> _openConversationCommandCreator;
        /// <summary>
        /// Unset until InitFromBundle runs; the Enabled properties and CallPhone read it, so they
        /// must not be used before then.
        /// </summary>
        private TelmeriaComponent.ViewModelParams _params;

        public TelmeriaViewModel(ITelmeria telmeria, ISystemServices systemServices)
        {
            _telmeria = telmeria;
            _phone = systemServices;
            // The Lazy instances are not thread-safe, so creation is not synchronized and first
            // access is expected from one thread.
            _openConversationCommandCreator = new Lazy<ICommand>(() => new MvxCommand<IMvxView>(OpenConversation), false);
            _openFaqCommandCreator = new Lazy<ICommand>(() => new MvxCommand<IMvxView>(OpeFaq), false);
            _callPhoneCommandCreator = new Lazy<ICommand>(() => new MvxCommand(CallPhone), false);
        }

        #region overrides

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            _params = parameters.Read<TelmeriaComponent.ViewModelParams>();
        }

        public override string Title
        {
            get { return Strings.Title_help; }
            // The title is fixed; any assignment throws.
            set { throw new InvalidOperationException("Title readonly"); }
        }

        #endregion

        #region Bindings

        public string Hint
        {
            get
            {
                // E.g. FAQ on and phone callable gives the combined hint, FAQ on alone gives the
                // FAQ hint, and nothing enabled gives an empty string.
                var needConatct = ConversationEnabled || PhoneEnabled;
                if (FaqEnabled & !needConatct)
                    return Strings.Telmeria_hint_faq;
                else if (FaqEnabled && needConatct)
                    return Strings.Telmeria_hint_faqAndCommunication;
                else if (!FaqEnabled && needConatct)
                    return Strings.Telmeria_hint_communication;
                return string.Empty;
            }
        }

        public bool FaqEnabled { get { return _params.FaqEnabled; } }
        public bool ConversationEnabled { get { return _params.ConversationEnabled; } }
        /// <summary>
        /// Counts as enabled only when configured and the device reports it can call the number.
        /// </summary>
        public bool PhoneEnabled { get { return _params.PhoneEnabled && _phone.CanCall(_params.Phone); } }

        public ICommand OpenFaqCommand
        {
            get { return _openFaqCommandCreator.Value; }
        }

        public ICommand OpenConversationCommand
        {
            get { return _openConversationCommandCreator.Value; }
        }

        public ICommand CallPhoneCommand
        {
            get { return _callPhoneCommandCreator.Value; }
        }
        #endregion

        #region Actions

        private void OpenConversation(IMvxView topView)
        {
            _telmeria.OpenConversation(topView);
        }

        private void OpeFaq(IMvxView topView)
        {
            _telmeria.OpenFAQ(topView);
        }

        private void CallPhone()
        {
            _phone.Call(_params.Phone);
        }
        #endregion

        public override string ScreenName
        {
            get
            {
                // Fixed screen name, independent of the localized Title.
                return "Help";
            }
        }
    }
}
