/*
 * Chat conversation fragment showing the view model's message list, with a row layout per message
 * type, a send button and a text field whose on-screen keyboard it manages. CreateView inflates
 * and injects the views, binds the list, and hands the view model a command it can run to open the
 * keyboard. Touching the list or the input collapses the navigation header, and expanding the
 * header hides the keyboard. The lifecycle overrides work in pairs: OnStart and OnStop switch
 * auto-scrolling on new messages and the view model's notifications, and OnResume and OnPause show
 * or hide the keyboard and start or stop tracking.
 */
using System;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Android.Controls;
using Events.Android.Utils;
using Events.Conference;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Events.Android.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using View = Android.Views.View;

namespace Events.Android.Views
{
    /// <summary>
    /// Placed in FragmentHostLayout under either host view model; under the main menu it is also
    /// added to the back stack.
    /// </summary>
    [MvxFragment(typeof(FragmentHostActivityViewModel), Resource.Id.FragmentHostLayout)]
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.FragmentHostLayout, addToBackStack:true)]
    [Register("events.android.views.ChatDialogView")]
    internal sealed class ChatDialogView : BaseFragmentView<ChatDialogWithServiceMessagesViewModel>
    {
        #region UI properties

        [InjectView(Resource.Id.chat_dialog)]
        private MvxListView _listView;

        [InjectView(Resource.Id.send_button)]
        private ImageButton _sendButton;

        [InjectView(Resource.Id.navigation_header)]
        private ChatDialogHeaderView _navigationHeader;

        [InjectView(Resource.Id.input_field)]
        private EditText _inputField;

        private ICommand _keyboardRequestCommand;

        #endregion

        #region Implementation of the MvxFragmentView<out ViewModel>

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            // Cheeseknife fills the InjectView fields from this inflated view, so none of them can
            // be used before this call.
            var view = bindingContext.BindingInflate(Resource.Layout.fragment_chat_dialog, null);
            Cheeseknife.Inject(this, view);

            _sendButton.Click += (sender, e) => ViewModel.SendMessageCommand.Execute(null);
            _listView.TranscriptMode = TranscriptMode.Normal;
            // The adapter must be set before the binding below feeds ItemsSource, so that rows go
            // through the per-type layouts of ListAdapter.
            _listView.Adapter = NewListAdapter();
            var bindingSet = this.CreateBindingSet<ChatDialogView, ChatDialogWithServiceMessagesViewModel>();
            bindingSet.Bind(_listView).For(v => v.ItemsSource).To(vm => vm.MessagesWithServiceNotification);
            // OneWayToSource means the value flows from this view's property into the view model,
            // not the other way.
            bindingSet.Bind().For(v => v.KeyboardRequestCommand).To(vm => vm.KeyboardRequestCommand).OneWayToSource();
            bindingSet.Apply();

            // Assigned after Apply so that the changed event fires with the binding in place and
            // the view model receives the command; it marshals to the UI thread because the view
            // model may run it from any thread.
            KeyboardRequestCommand = new MvxCommand(
                () => Activity.RunOnUiThread(() => OnKeyboardRequest())
            );


            // Black stays when no conference manager is registered or no conference is current;
            // otherwise the conference's color string is parsed.
            var color = Color.Black;
            IConferenceManager manager;
            if (Mvx.TryResolve(out manager))
            {
                IConference conference = manager.CurrentConference;
                if (conference != null)
                {
                    color = Color.ParseColor(conference.Settings.ConferenceColor);
                }
            }

            _sendButton.SetColorFilter(color, PorterDuff.Mode.SrcIn);


            _inputField.Touch += OnTouch;
            _listView.Touch += OnTouch;

            _navigationHeader.Expanded += HeaderExpandedHandler;
            _navigationHeader.RightButtonClicked += (s, a) => ViewModel.TrackAvatarIconClicked();

            // When the list already has entries at creation, it is moved to the end so the latest
            // messages are in view.
            var count = _listView.Adapter.Count;
            if (count > 0)
            {
                _listView.SetSelectionFromTop(count, -_listView.Top);
            }

            return view;
        }

        public void OnTouch(object sender, View.TouchEventArgs eventArgs)
        {
            _navigationHeader.CollapseHeader();
            // Leaving Handled false lets the list keep scrolling and the field keep taking focus
            // after the header collapses.
            eventArgs.Handled = false;
        }

        private void HeaderExpandedHandler(object sender, EventArgs e)
        {
            HideKeyboard();
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel.MessagesWithServiceNotification.CollectionChanged += OnCollectionChanged;
            ViewModel.NotificationsEnabled = false;
        }

        public override void OnResume()
        {
            base.OnResume();

            // The keyboard opens automatically only for a logged-in user in a new chat that is not
            // waiting for contact acceptance, and only when the header is not expanded over the
            // input.
            if (ViewModel.IsLoggedIn && ViewModel.NewChat && !ViewModel.ShouldAcceptContact && _navigationHeader.HeaderState != ChatDialogHeaderView.ChatDialogHeaderState.ExpandedState)
            {
                ShowKeyboard();
            }
            ViewModel.StartTracking();
        }

        public override void OnPause()
        {
            base.OnPause();
            HideKeyboard();
            ViewModel.FinishTracking();
        }

        public override void OnStop()
        {
            // Notifications are turned back on and the scroll handler is detached before the base
            // stop, undoing what OnStart set.
            ViewModel.NotificationsEnabled = true;
            ViewModel.MessagesWithServiceNotification.CollectionChanged -= OnCollectionChanged;
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            _inputField.Touch -= OnTouch;
            _listView.Touch -= OnTouch;
            base.OnDestroyView();
            // Clears the injected view references once the view hierarchy is gone.
            Cheeseknife.Reset(this);
        }

        #endregion

        private sealed class ListAdapter : MvxAdapter
        {
            public ListAdapter(Context context)
                : base(context)
            {
            }

            public override int GetItemViewType(int position)
            {
                // The list uses the entry's Type as its row view type, so its integer values must
                // lie from 0 to ViewTypeCount minus 1 for row recycling to work.
                return (int)((ChatMessageListEntry)GetRawItem(position)).Type;
            }

            public override int ViewTypeCount
            {
                get { return 4; }
            }

            protected override View GetBindableView(View convertView, object dataContext, int templateId)
            {
                // The templateId argument is ignored; the layout comes only from the entry type,
                // and any type not named below, received text for one, uses item_text_received.
                var resource = Resource.Layout.item_text_received;
                var type = ((ChatMessageListEntry)dataContext).Type;
                if (type == ChatMessageType.ServiceInformation)
                {
                    resource = Resource.Layout.item_service_information_received;
                }
                else if (type == ChatMessageType.ServerErrorReceived)
                {
                    resource = Resource.Layout.item_server_error_received;
                }
                else if (type == ChatMessageType.Sent)
                {
                    resource = Resource.Layout.item_text_sent;
                }

                var view = base.GetBindableView(convertView, dataContext, resource);

                return view;
            }
        }

        #region KeyboardStuff
        private void OnKeyboardRequest()
        {
            ShowKeyboard();
            _navigationHeader.CollapseHeader();
        }

        private void ShowKeyboard()
        {
            _inputField.RequestFocus();
            KeyboardUtils.ShowKeyboard(_inputField);
        }

        private void HideKeyboard()
        {
            KeyboardUtils.HideKeyboard(_inputField);

            // Moving focus to the surrounding layout takes it away from the input field, so the
            // field does not keep the cursor after the keyboard closes.
            var contentView = View.FindViewById(Resource.Id.chat_dialog_layout);
            contentView.RequestFocus();
        }
        #endregion
        #region custom
        private void OnCollectionChanged(object sender, EventArgs args)
        {
            // Scrolls to the last adapter position on every change to the message collection, so
            // new messages come into view.
            _listView.SmoothScrollToPosition(_listView.Adapter.Count - 1);
        }

        private IMvxAdapter NewListAdapter()
        {
            // The registration makes the fragment's binding context current while the adapter is
            // built and is removed when the using block ends.
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>((IMvxAndroidBindingContext)BindingContext))
                return new ListAdapter(Activity);
        }
        #endregion
        #region Public properties

        public ICommand KeyboardRequestCommand
        {
            get
            {
                return _keyboardRequestCommand;
            }
            set
            {
                // Setting the same command again raises no event; only a new value notifies
                // KeyboardRequestCommandChanged, the event the binding above watches.
                if (_keyboardRequestCommand == value)
                {
                    return;
                }
                _keyboardRequestCommand = value;
                var handler = KeyboardRequestCommandChanged;
                if (handler == null)
                {
                    return;
                }
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler KeyboardRequestCommandChanged;

        #endregion
    }
}
