/*
 * Shows an event's question list with a text box for posting new questions, bound to
 * EventQuestionListViewModel through MvvmCross. CreateView injects the views, sets up the list
 * adapter and binds the items, send state and length limit. After that the lifecycle drives the
 * view model: OnStart and OnStop add and remove the QuestionPosted handler, OnResume starts
 * tracking, cached loading and auto-update, and OnPause stops them and cancels loading. Content
 * stays behind a progress bar until the first load ends, then fades in. Row like and options
 * buttons reach this fragment through the nested adapter's events, and deleting a question goes
 * through a popup menu and a confirmation dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Android.Controls;
using Events.Android.Misc.Animation;
using Events.Android.Utils;
using Events.Logging;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.content_frame, true)]
    [Register("events.android.views.EventQuestionsView")]
    internal sealed class EventQuestionsView : BaseFragmentView<EventQuestionListViewModel>
    {
        /// <summary>
        /// Translucent black tint for the send icon while CanSendQuestion is false; the enabled
        /// state uses the conference color instead.
        /// </summary>
        private static readonly Color DisabledSendButtonColor = Color.Argb(66, 0, 0, 0);
        private readonly ILogger _logger = LoggerFactory.Create<EventQuestionsView>();
        /// <summary>
        /// Created with the fragment, so posted actions run on the looper of the thread that built
        /// it; used to move first-load UI work out of the view model's event callback.
        /// </summary>
        private readonly Handler _handler = new Handler();

        /// <summary>
        /// Cheeseknife fills these fields from the inflated layout in CreateView and resets them in
        /// OnDestroyView; code that can run outside that window checks them for null.
        /// </summary>
        [InjectView(Resource.Id.loading_progress_bar)] private ProgressBar _loadingProgressBar;
        [InjectView(Resource.Id.list_view)] private MvxListView _listView;

        [InjectView(Resource.Id.list_header_container)] private View _listHeaderContainer;
        [InjectView(Resource.Id.input_question_container)] private View _inputQuestionContainer;

        [InjectView(Resource.Id.send)] private ImageButton _sendButton;
        [InjectView(Resource.Id.edit_question)] private EditText _editQuestion;

        /// <summary>
        /// Backs the bound MaxQuestionLength and stays 0 until the binding assigns a different
        /// value.
        /// </summary>
        private int _maxQuestionLength;
        private bool _canSendQuestion;

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.view_question_list, null);

            var header = view.FindViewById<NavigationHeader>(Resource.Id.navigation_header);
            // The header's extra button is routed to OnHeaderAdditionalClick, which hides the
            // keyboard before login or logout.
            header.AdditionalClickCommand = new MvvmCross.Core.ViewModels.MvxCommand(OnHeaderAdditionalClick);
            // Injection must happen before any of the injected fields are used below.
            Cheeseknife.Inject(this, view);

            // Runs before the bindings, so it uses the field's current value; the
            // MaxQuestionLength binding rebuilds the filters once the view model supplies a
            // different length.
            _editQuestion.SetFilters(CreateInputFilters(MaxQuestionLength));

            _sendButton.Click += OnSendButtonClick;

            _loadingProgressBar.IndeterminateDrawable.SetColorFilter(Color.ParseColor(ViewModel.ConferenceColor), PorterDuff.Mode.SrcIn);
            // The adapter is set before ItemsSource is bound, so the bound items go to this
            // adapter.
            _listView.Adapter = NewListAdapter();

            var set = this.CreateBindingSet<EventQuestionsView, EventQuestionListViewModel>();
            
            set.Bind(_listView).For(a => a.ItemsSource).To(vm => vm.Items);
            // Bind() with no target binds the fragment itself, so vm.CanSend drives the
            // CanSendQuestion property.
            set.Bind().For(v => v.CanSendQuestion).To(vm => vm.CanSend);
            set.Bind(this).For(v => v.MaxQuestionLength).To(vm => vm.MaxQuestionLength);
            set.Apply();

            // CanSendQuestion's setter recolors only on a change, so this call sets the first tint
            // even when the bound value equals the default false.
            UpdateSendButtonColor();

            return view;
        }

        public int MaxQuestionLength
        {
            get { return _maxQuestionLength; }
            set
            {
                // With no EditText yet, the value is not stored either, so a later assignment of
                // the same value still applies the filters.
                if (_editQuestion == null) return;
                // Unchanged values are skipped because SetFilters replaces the whole filter array
                // on every call.
                if (_maxQuestionLength == value) return;
                _maxQuestionLength = value;

                _editQuestion.SetFilters(CreateInputFilters(value));
            }
        }

        private IMvxAdapter NewListAdapter()
        {
            ListAdapter adapter;
            // The fragment's binding context is pushed while the adapter is built, so MvxAdapter
            // uses it for row bindings; it is popped when the using block ends.
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>((IMvxAndroidBindingContext)BindingContext))
                adapter = new ListAdapter(Activity);

            adapter.OptionsButtonClicked += OnItemOptionsClicked;
            adapter.LikeButtonClicked += OnItemLikeClicked;

            return adapter;
        }

        /// <summary>
        /// Always includes the newline-ignoring filter and adds a length cap only when maxLength is
        /// 0 or more. For example, 300 gives two filters and -1 gives one, with no cap.
        /// </summary>
        private IInputFilter[] CreateInputFilters(int maxLength)
        {
            var filters = new List<IInputFilter> { InputFilterCharactersFilter.CreateIgnoreNewline() };
            if (maxLength >= 0) filters.Add(new InputFilterLengthFilter(maxLength));

            return filters.ToArray();
        }

        private void OnItemLikeClicked(object sender, ListAdapter.ItemButtonClickEventArgs e)
        {
            // Rows are matched by Id; if none matches, null goes to CanExecute, so the command
            // decides what happens with a missing item.
            var item = ViewModel.Items.FirstOrDefault(i => i.Id.Equals(e.Id));
            if (ViewModel.LikeQuestionCommand.CanExecute(item))
            {
                ViewModel.LikeQuestionCommand.Execute(item);
            }
        }

        private void OnItemOptionsClicked(object sender, ListAdapter.ItemButtonClickEventArgs e)
        {
            // The clicked button's view becomes the popup's anchor.
            ShowPopup(e.View, e.Id);
        }

        private void ShowPopup(View view, string id)
        {
            var popup = new PopupMenu(Activity, view);
            // Menu item id 1 is the id ItemOptionsMenuClicked treats as delete, so the two must
            // stay in step.
            popup.Menu.Add(0, 1, 0, Strings.Question_popupDelete);

            // The listener keeps the id, not the item, so the row is looked up again when the user
            // confirms.
            popup.SetOnMenuItemClickListener(new ItemOptionsMenuClicked(id, ViewModel, Activity));
            popup.Show();
        }

        public override void OnDestroyView()
        {
            // Resets the injected fields when the view goes away, which makes ShowContent's null
            // checks turn late calls into no-ops.
            Cheeseknife.Reset(this);
            base.OnDestroyView();
        }

        /// <summary>
        /// One-shot handler for the first load started in OnResume: it removes itself, then posts
        /// the UI work to _handler so it runs from the message queue after the event returns.
        /// </summary>
        private void ViewModel_FirstTimeQuestionLoadEnded(object sender, EventArgs e)
        {
            ViewModel.QuestionsLoaded -= ViewModel_FirstTimeQuestionLoadEnded;
            _handler.Post(() =>
            {
                ShowKeyboardIfNeeded();
                ShowContent(true);
            });
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel.QuestionPosted += OnQuestionPosted;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Tracking and auto-update start here and stop in OnPause, so they run only while the
            // fragment is in the foreground.
            ViewModel.StartTracking();

            // After cached data loads, LoadingNow picks the path: if still loading, wait for
            // QuestionsLoaded and fade the content in; otherwise show it at once without
            // animation.
            ViewModel.LoadCachedData();
            if (ViewModel.LoadingNow)
            {
                ViewModel.QuestionsLoaded += ViewModel_FirstTimeQuestionLoadEnded;
            }
            else
            {
                ShowContent(false);
                ShowKeyboardIfNeeded();
            }
            ViewModel.StartAutoUpdate();

            // Restores the draft question text from the view model; View is null if no view has
            // been created.
            if (View != null)
            {
                View.FindViewById<TextView>(Resource.Id.edit_question).Text = ViewModel.NewQuestionMesssage;
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            // The keyboard is hidden before the view model stops, so it does not stay open over
            // the next screen.
            HideKeyboard();

            ViewModel.FinishTracking();
            ViewModel.StopAutoUpdate();
            // Cancelling the load means a pending QuestionsLoaded may never fire; OnStop removes
            // that handler.
            ViewModel.CancelLoad();
        }

        public override void OnStop()
        {
            // Removes the first-load handler in case the load was cancelled before it fired.
            ViewModel.QuestionsLoaded -= ViewModel_FirstTimeQuestionLoadEnded;
            ViewModel.QuestionPosted -= OnQuestionPosted;
            base.OnStop();
        }

        public bool CanSendQuestion
        {
            get { return _canSendQuestion; }
            set
            {
                if (_canSendQuestion == value) return;
                _canSendQuestion = value;

                UpdateSendButtonColor();
            }
        }

        private void UpdateSendButtonColor()
        {
            // When sending is allowed, the icon uses the conference color; otherwise it uses the
            // translucent disabled color.
            var color = CanSendQuestion ? Color.ParseColor(ViewModel.ConferenceColor) : DisabledSendButtonColor;
            _sendButton.SetColorFilter(color, PorterDuff.Mode.SrcIn);
        }

        private void OnQuestionPosted(object sender, EventQuestionListViewModel.QuestionPostedEventArgs args)
        {
            // Scrolls to the last row at index Count - 1; with 10 rows that is index 9.
            _listView.SmoothScrollToPosition(_listView.Adapter.Count - 1);
            HideKeyboard();
        }

        private void ShowKeyboardIfNeeded()
        {
            // The keyboard opens only for an empty list that is not loading, for example when an
            // event has no questions yet.
            var shouldShow = !ViewModel.Items.Any() && !ViewModel.LoadingNow;
            _logger.Debug("Should show keyboard = {0}", shouldShow);

            if (shouldShow)
            {
                // The edit box is looked up through View, so this does nothing but log when there
                // is no view.
                var edit = View != null ? View.FindViewById<EditText>(Resource.Id.edit_question) : null;
                if (edit != null)
                {
                    edit.RequestFocus();
                    KeyboardUtils.ShowKeyboard(edit);
                }
                else
                {
                    _logger.Debug("Can't show keyboard: view is null!");
                }
                                                                        
            }
        }

        private void HideKeyboard()
        {
            var edit = View != null ? View.FindViewById<EditText>(Resource.Id.edit_question) : null;
            if (edit != null)
            {
                KeyboardUtils.HideKeyboard(edit);
                // Moving focus to the container takes it off the edit box, so the keyboard does
                // not reopen from that focus.
                View.FindViewById<View>(Resource.Id.container).RequestFocus();
            }                                                                        
        }

        private void ShowContent(bool animated)
        {
            // If any injected view is null, as after OnDestroyView, nothing happens; this protects
            // the deferred call posted by the first-load handler.
            if (_listView == null || _listHeaderContainer == null || _inputQuestionContainer == null || _loadingProgressBar == null) return;

            // Kept in a local so the end action still has the bar even if the field is reset
            // before the fade ends.
            var progress = _loadingProgressBar;

            if (animated)
            {
                // Each part fades to full opacity over 100 ms; the progress bar is hidden only
                // when the list's fade ends.
                _listView.Animate()
                    .AlphaBy(0f)
                    .Alpha(1f)
                    .SetDuration(100)
                    .WithEndActionCompat(a => progress.Visibility = ViewStates.Gone)
                    .Start();

                _listHeaderContainer.Animate()
                    .AlphaBy(0f)
                    .Alpha(1f)
                    .SetDuration(100)
                    .Start();

                _inputQuestionContainer.Animate()
                    .AlphaBy(0f)
                    .Alpha(1f)
                    .SetDuration(100)
                    .Start();
            }
            else
            {
                // Instant path used on resume when the data is already loaded.
                _listView.Alpha = 1f;
                _listHeaderContainer.Alpha = 1f;
                _inputQuestionContainer.Alpha = 1f;
                _loadingProgressBar.Visibility = ViewStates.Gone;
            }
        }

        private void OnHeaderAdditionalClick()
        {
            HideKeyboard();
            ViewModel.LoginOrLogoutCommand.Execute(null);
        }

        private void OnSendButtonClick(object sender, EventArgs e)
        {
            HideKeyboard();
            // The command runs with a null parameter; this handler does not pass the question
            // text.
            ViewModel.PostQuestionMessageCommand.Execute(null);
        }

        /// <summary>
        /// Menu listener for one row's popup; it derives from Java.Lang.Object so Android can call
        /// it, and it holds the row id, view model and context needed for the confirmation dialog.
        /// </summary>
        private sealed class ItemOptionsMenuClicked : Java.Lang.Object, PopupMenu.IOnMenuItemClickListener
        {
            private readonly string _id;
            private readonly EventQuestionListViewModel _viewModel;
            private readonly Context _context;

            public ItemOptionsMenuClicked(string id, EventQuestionListViewModel viewModel, Context context)
            {
                _id = id;
                _viewModel = viewModel;
                _context = context;
            }

            public bool OnMenuItemClick(global::Android.Views.IMenuItem item)
            {
                // Only id 1, delete, is handled and reported as consumed; other ids return false
                // so Android can handle them further.
                switch (item.ItemId)
                {
                    case 1:
                        AskForDelete();
                        return true;
                }

                return false;
            }

            private void AskForDelete()
            {
                // Delete runs only from the positive button; the cancel button just closes the
                // dialog.
                new AlertDialog.Builder(_context)
                    .SetTitle(Strings.Confirm_deleteEventQuestionTitle)
                    .SetMessage(Strings.Confirm_deleteEventQuestionMessage)
                    .SetPositiveButton(Strings.Common_yes, (s, a) => Delete())
                    .SetNegativeButton(Strings.Common_cancel, (s, a) => { })
                    .Show();
            }

            private void Delete()
            {
                // The row is looked up when the user confirms; if it is gone by then, null goes to
                // CanExecute.
                var item = _viewModel.Items.FirstOrDefault(i => i.Id.Equals(_id));

                if (_viewModel.DeleteItemCommand.CanExecute(item))
                {
                    _viewModel.DeleteItemCommand.Execute(item);
                }
            }
        }

        /// <summary>
        /// Adapter for question rows that hooks each row's options and like buttons and raises them
        /// as events carrying the row id and the clicked view.
        /// </summary>
        private sealed class ListAdapter : MvxAdapter, View.IOnClickListener
        {
            public ListAdapter(Context context)
                : base(context)
            {
            }

            public event EventHandler<ItemButtonClickEventArgs> OptionsButtonClicked;
            public event EventHandler<ItemButtonClickEventArgs> LikeButtonClicked;

            public sealed class ItemButtonClickEventArgs : EventArgs
            {
                public ItemButtonClickEventArgs(View view, string id)
                {
                    View = view;
                    Id = id;
                }

                public View View { get; private set; }

                public string Id { get; }
            }

            /// <summary>
            /// Rows can be reused, so the listeners and tags are set on every bind and each
            /// button's tag matches the row's current item.
            /// </summary>
            protected override View GetBindableView(View convertView, object dataContext, int templateId)
            {
                var view = base.GetBindableView(convertView, dataContext, templateId);
                // Uses a ViewHolder found in Tag; when there is none, it builds one from the row's
                // two buttons.
                var tag = view.Tag as ViewHolder;

                if (tag == null)
                {
                    tag = new ViewHolder(
                        view.FindViewById<Button>(Resource.Id.button_options),
                        view.FindViewById<Button>(Resource.Id.button_like)
                        );
                }

                tag.OptionsButton.SetOnClickListener(this);
                tag.LikeButton.SetOnClickListener(this);

                // The dataContext must be an EventQuestionViewModel or the cast throws; the id is
                // wrapped in a Java string because Tag takes a Java object.
                var id = new Java.Lang.String(((EventQuestionViewModel)dataContext).Id);
                tag.OptionsButton.Tag = id;
                tag.LikeButton.Tag = id;

                return view;
            }

            public void OnClick(View view)
            {
                // Tag holds the id stored in GetBindableView, and the button's resource id picks
                // which event fires; with no subscriber, nothing happens.
                var id = view.Tag.ToString();
                switch (view.Id)
                {
                    case Resource.Id.button_options:
                        if (OptionsButtonClicked == null) break;
                        OptionsButtonClicked(this, new ItemButtonClickEventArgs(view, id));
                        break;

                    case Resource.Id.button_like:
                        if (LikeButtonClicked == null) break;
                        LikeButtonClicked(this, new ItemButtonClickEventArgs(view, id));
                        break;
                }
            }

            /// <summary>
            /// Derives from Java.Lang.Object so it can be stored in View.Tag.
            /// </summary>
            private sealed class ViewHolder : Java.Lang.Object
            {
                public readonly Button OptionsButton;
                public readonly Button LikeButton;

                public ViewHolder(Button options, Button like)
                {
                    OptionsButton = options;
                    LikeButton = like;
                }
            }
        }
    }
}
