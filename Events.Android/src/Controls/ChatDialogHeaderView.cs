/*
 * A chat header layout, bound to a ChatDialogViewModel, that animates the contact's picture, name,
 * buttons and height between pending, expanded and collapsed looks. Initialize reads the heights
 * and accent color, sets Pending and defers template inflation until the binding context gets a
 * DataContext. Each global layout pass re-measures placeholder positions and snaps the header to a
 * state it has not yet applied, while the right button and CollapseHeader trigger animated
 * switches. The DataContext and LoggedIn setters recompute the state through ContextChanged, and
 * the DataContext is cached while the view is detached and restored on reattach.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.ViewModels;
using Java.Lang;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;

namespace Events.Android.Controls
{
    /// <summary>
    /// A header view that appears on top of a chat dialog.
    /// </summary>
    [Register("controls.ChatDialogHeaderView")]
    public class ChatDialogHeaderView : RelativeLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Defines header states.
        /// </summary>
        public enum ChatDialogHeaderState
        {
            /// <summary>
            /// While Pending, the right button and user pic are hidden, and the header animates as
            /// if collapsed.
            /// </summary>
            Pending = 0,
            ExpandedState,
            CollapsedState
        }   

        /// <summary>
        /// Duration in milliseconds of every state transition AnimatorSet.
        /// </summary>
        const long ProfileInfoAnimationDuration = 300L;
        private ChatDialogHeaderState _headerState = ChatDialogHeaderState.Pending;
        /// <summary>
        /// Last state passed to SwitchHeaderToState; null until the first switch, so the first
        /// layout pass always applies the current state.
        /// </summary>
        private ChatDialogHeaderState? _appliedHeaderState;

        [InjectView(Resource.Id.mol_chat_header)]
        RelativeLayout _navigationHeader;
        [InjectView(Resource.Id.mol_profile_header_companion_image)]
        MvxImageView _userpic;
        [InjectView(Resource.Id.mol_profile_header_companion_name)]
        TextView _userName;
        [InjectView(Resource.Id.mol_back_button_image)]
        ImageView _backButtonImage;
        [InjectView(Resource.Id.mol_collapse_button_image)] 
        ImageView _collapseButtonImage;
        [InjectView(Resource.Id.mol_back_button)]
        FrameLayout _backButton;
        [InjectView(Resource.Id.mol_collapse_button)] 
        FrameLayout _collapseButton;
        [InjectView(Resource.Id.mol_profile_header_white_background)]
        View _whiteBackground;
        [InjectView(Resource.Id.mol_profile_header_companion_image_placeholder)]
        View _userpicPlaceholder;
        [InjectView(Resource.Id.mol_profile_header_right_button)]
        View _navigationRightButton;
        [InjectView(Resource.Id.mol_profile_header_message_preview)]
        View _navigationTitlePlaceholder;
        [InjectView(Resource.Id.mol_profile_header_companion_name_placeholder)]
        View _userNamePlaceholder;
        [InjectView(Resource.Id.mol_profile_header_shadow)] 
        View _navigationHeaderShadow;

        /// <summary>
        /// Each array holds [x, y] relative to the navigation header, refilled by
        /// DetermineAnimationValues on every layout pass.
        /// </summary>
        int[] _rightButtonCoords = new int[2];
        int[] _userpicPlaceholderCoords = new int[2];
        int[] _navigationTitlePlaceholderCoords = new int[2];
        int[] _userNamePlaceholderCoords = new int[2];

        private int _headerCollapsedHeight, _headerExpandedHeight;

        /// <summary>
        /// Scale of the user pic at its collapsed position over the right button, against 1 when
        /// expanded.
        /// </summary>
        private const float userpicCenterToRightScaleCoef = 0.45f;

        /// <summary>
        /// Triggers when profile loading (collapsed => expanded, or initial profile loading) is complete 
        /// and profile is in expanded mode.
        /// </summary>
        public event EventHandler Expanded;
        /// <summary>
        /// Triggers when right button is clicked.
        /// </summary>
        public event EventHandler RightButtonClicked;

        /// <summary>
        /// Stays black when no conference manager is registered or there is no current conference.
        /// </summary>
        private Color _accentColor = Color.Black;

        /// <summary>
        /// Holds the view model while the view is detached, so it can be restored by
        /// OnAttachedToWindow.
        /// </summary>
        private ChatDialogViewModel _cachedDataContext;
        private bool _isAttachedToWindow;

        public ChatDialogHeaderView(Context context)
            : base(context)
        {
            Initialize();
        }
			
        public ChatDialogHeaderView(global::Android.Content.Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public ChatDialogHeaderView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }
			
        protected ChatDialogHeaderView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Gets/set the header state.
        /// </summary>
        public ChatDialogHeaderState HeaderState
        {
            get { return _headerState; }
            // Injected views are null until the template is inflated, hence the checks; Expanded
            // is raised on every assignment of ExpandedState, even when the header was already
            // expanded.
            private set
            {
                _headerState = value;

                if (_navigationRightButton != null)
                {
                    _navigationRightButton.Enabled = _headerState == ChatDialogHeaderState.CollapsedState;
                    _navigationRightButton.Visibility = _headerState == ChatDialogHeaderState.Pending ? ViewStates.Invisible : ViewStates.Visible;
                }
                if (_userpic != null)
                {
                    _userpic.Visibility = _headerState == ChatDialogHeaderState.Pending ? ViewStates.Invisible : ViewStates.Visible;
                }

                if (Expanded != null && _headerState == ChatDialogHeaderState.ExpandedState)
                    Expanded(this, null);
            }
        }

        /// <summary>
        /// Copied from ShouldAcceptContact at inflation and cleared once the header collapses,
        /// which switches SwitchHeaderToState to its button crossfade branch.
        /// </summary>
        private bool _acceptDenyMode = false;
        private bool _loggedIn = false;

        /// <summary>
        /// Initializes default values of the profile header.
        /// </summary>
        private void Initialize()
        {
            // Both heights are in pixels; they are the two ends of the height animation.
            _headerCollapsedHeight = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.core_chat_dialog_header_height_collapsed);
            _headerExpandedHeight = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.core_chat_dialog_header_height_expanded);

            IConferenceManager conferenceManager = null;
            // TryResolve lets the view work with no conference manager registered.
            if (Mvx.TryResolve<IConferenceManager>(out conferenceManager))
            {
                var conference = conferenceManager.CurrentConference;
                if (conference != null)
                {
                    _accentColor = Color.ParseColor(conference.Settings.ConferenceColor);
                }
            }

            _templateId = Resource.Layout.core_chat_dialog_header;
            // Runs before inflation, so the setter only stores the state; the null checks skip the
            // view updates.
            HeaderState = ChatDialogHeaderState.Pending;

            // Precondition: the binding context needs the hosting Context to supply a layout
            // inflater, or construction fails here.
            if(!(Context is IMvxLayoutInflaterHolder))
                throw Mvx.Exception("The owning Context for a ChatDialogHeaderView must implement LayoutInflater");

            _bindingContext = new MvxAndroidBindingContext(Context, (IMvxLayoutInflaterHolder)Context, null);

            // The action waits until the binding context receives a DataContext, so DataContext is
            // non-null inside it.
            this.DelayBind(() =>
            {
                // Inflates only once, even if the delayed action runs again.
                if (Content == null && _templateId != 0)
                {
                    Content = _bindingContext.BindingInflate(_templateId, this);
                    // Injection must follow inflation, since the InjectView fields are looked up
                    // in the inflated Content.
                    Cheeseknife.Inject(this, Content);

                    // Setting back button image.
                    if (DataContext.IsModal)
                    {
                        // Modal dialogs get a cancel icon in place of the back arrow.
                        var imageResourceId = Resources.GetIdentifier("ic_docs_cancel", "drawable", Context.PackageName);
                        using (var drawable = Resources.GetDrawable(imageResourceId))
                            _backButtonImage.SetImageDrawable(drawable);
                    }

                    // Collapse button click.
                    _collapseButton.Click += (sender, e) => CollapseHeader();

                    // Keeps placeholder coordinates current on every layout pass.
                    _navigationHeader.AddOnGlobalLayoutAction(OnGlobalLayout);

                    _navigationRightButton.Click += OnRightButtonClicked;

                    // User pic transparency changes on touch.
                    _userpic.Touch += (sender, e) =>
                    {
                        if (e.Event.Action == MotionEventActions.Down)
                            _userpic.Alpha = 0.5f;
                        else if (e.Event.Action == MotionEventActions.Up)
                            _userpic.Alpha = 1f;

                        // To pass the event to other listeners - setting Handled to false.
                        e.Handled = false;

                    };

                    // In accept/deny mode the header starts expanded and the back button tint is
                    // animated rather than fixed.
                    _acceptDenyMode = DataContext.ShouldAcceptContact;

                    if (_acceptDenyMode)
                    {
                        // If header view is expanded at creation time.
                        _navigationHeader.LayoutParameters.Height = _headerExpandedHeight;
                    }
                    else
                    {
                        // Only this branch fixes the back button to the accent tint.
                        _backButtonImage.SetColorFilter(AccentColor, PorterDuff.Mode.SrcIn);
                        _navigationHeader.LayoutParameters.Height = _headerCollapsedHeight;
                    }
                    _navigationHeader.RequestLayout();
                }
            });
        }

        private Color AccentColor { get { return _accentColor; } }

        /// <summary>
        /// Expanded turns to Collapsed, and any other state, Pending included, turns to Expanded;
        /// the button is enabled only while collapsed.
        /// </summary>
        private void OnRightButtonClicked(object sender, EventArgs args)
        {
            HeaderState = HeaderState == ChatDialogHeaderState.ExpandedState ?
                ChatDialogHeaderState.CollapsedState : ChatDialogHeaderState.ExpandedState;

            SwitchHeaderToState(HeaderState, true);
            if (RightButtonClicked == null)
                return;
            RightButtonClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs on each global layout pass, so placeholder positions are measured again after every
        /// size change; the header is snapped to its current state without animation only when that
        /// state has not been applied yet.
        /// </summary>
        public void OnGlobalLayout()
        {
            // Must run first so a snap below uses the positions from this layout pass.
            DetermineAnimationValues();

            _navigationRightButton.Enabled = HeaderState == ChatDialogHeaderState.CollapsedState;

            // Applies states set without animation, such as from ContextChanged, on the next
            // layout pass.
            if (_appliedHeaderState != HeaderState)
                SwitchHeaderToState(HeaderState, false);
            _navigationTitlePlaceholder.Visibility = ViewStates.Invisible;

            if (HeaderState != ChatDialogHeaderState.Pending)
                _userpic.Visibility = ViewStates.Visible;
            _userName.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Determines user pic and other elements coordinates and animation values (to expanded and collapsed mode).
        /// </summary>
        private void DetermineAnimationValues()
        {
            // User pic is the main element that moves between header states (from expanded pos to collapsed and vice versa).
            // So we have to extract expanded->collapsed and collapsed->expanded coordinate values.
            // Same is done for right button and other elements.

            // All coordinates position is calculated relative to parent container which is header itself.
            // In that case we extract location difference between target element relative to window and ProfileHeader relative to window, 
            // (thus we get coordinates relative to profile header) and store them to userpicPlaceholderCoords array.

            int[] headerLocation = new int[2];
            _navigationHeader.GetLocationInWindow(headerLocation);
            _userpicPlaceholder.GetLocationInWindow(_userpicPlaceholderCoords);
            _navigationRightButton.GetLocationInWindow(_rightButtonCoords);

            _userpicPlaceholderCoords[0] -= headerLocation[0];
            _userpicPlaceholderCoords[1] -= headerLocation[1];
            _rightButtonCoords[0] -= headerLocation[0];
            _rightButtonCoords[1] -= headerLocation[1];

            _userNamePlaceholder.GetLocationInWindow(_userNamePlaceholderCoords);
            _navigationTitlePlaceholder.GetLocationInWindow(_navigationTitlePlaceholderCoords);
            _userNamePlaceholderCoords[0] -= headerLocation[0];
            _userNamePlaceholderCoords[1] -= headerLocation[1];
            _navigationTitlePlaceholderCoords[0] -= headerLocation[0];
            _navigationTitlePlaceholderCoords[1] -= headerLocation[1];
        }

        /// <summary>
        /// This method applies profile changes depending on the width and height of the RightButton, UserPic and header itself.
        /// </summary>
        /// <param name="newState">New state value from<see cref="ChatDialogHeaderState"/></param>
        /// <param name="animated">Indicates that changes should be animated.</param>
        private void SwitchHeaderToState(ChatDialogHeaderState newState, bool animated)
        {
            _appliedHeaderState = newState;
            // Every animator runs from collapsed values to expanded values; the target look is
            // picked by the interpolator direction. For example, when collapsing, the reversed
            // interpolator gives fraction 1 at the start and 0 at the end, so the height ends at
            // _headerCollapsedHeight.
            int sizeFrom = _headerCollapsedHeight;
            int sizeTo = _headerExpandedHeight;

            float scaleFrom = userpicCenterToRightScaleCoef;
            float scaleTo = 1f;
            int[] rightButtonCoordsFrom = _rightButtonCoords;
            int[] userpicCoordsTo = _userpicPlaceholderCoords;

            int[] userNameCoordsFrom = _navigationTitlePlaceholderCoords;
            int[] userNameCoordsTo = _userNamePlaceholderCoords;

            int userNameWidthFrom = _navigationTitlePlaceholder.Width;
            int userNameWidthTo = _userNamePlaceholder.Width;

            int colorFrom = Color.Black.ToArgb();
            int colorTo = Color.White.ToArgb();

            int secondaryColorFrom = AccentColor.ToArgb();
            int secondaryColorTo = Color.White.ToArgb();

            bool backButtonAlwaysVisible = DataContext.ShouldAcceptContact;

            // Pending is reversed too, so a pending header shows the collapsed layout.
            bool reverseInterpolation = newState == ChatDialogHeaderState.CollapsedState || newState == ChatDialogHeaderState.Pending;

            List<Animator> animatorsList = new List<Animator>();

            //white background colors
            Animator whiteBackgroundAnimator = ObjectAnimator.OfFloat(_whiteBackground, "Alpha", 1, 0);
            animatorsList.Add(whiteBackgroundAnimator);

            // The white background and shadow are fully opaque when collapsed and transparent when
            // expanded.
            Animator navigationHeaderAnimator = ObjectAnimator.OfFloat(_navigationHeaderShadow, "Alpha", 1, 0);
            animatorsList.Add(navigationHeaderAnimator);

            //background changes
            if (_acceptDenyMode)
            {
                // After the first collapse, later transitions use the button crossfade branch
                // instead of the tint animation.
                if (newState == ChatDialogHeaderState.CollapsedState)
                {
                    _acceptDenyMode = false;
                }
                // Tints the back button from the accent color (collapsed) to white (expanded).
                ValueAnimator backgroundAnimator = ValueAnimator.OfInt(secondaryColorFrom, secondaryColorTo);
                backgroundAnimator.SetEvaluator(new ArgbEvaluator());
                backgroundAnimator.Update += (updateSender, eventArgs) =>
                {
                    var color = (Integer) eventArgs.Animation.AnimatedValue;

                    _backButtonImage.SetColorFilter(new Color(color.IntValue()),
                        PorterDuff.Mode.SrcIn);
                };
                animatorsList.Add(backgroundAnimator);
            }
            else
            {
                // Progress 0 to 100 crossfades the buttons. At 25 the back button has alpha (100 -
                // 50) / 100 = 0.5 and stays visible, while the collapse button's alpha is clamped
                // to 0 and it is hidden. At 75 the back button's alpha is clamped to 0 and it is
                // hidden, while the collapse button has alpha 0.5 and is visible. When
                // backButtonAlwaysVisible is set, the back button stays opaque and the collapse
                // button stays hidden.
                ValueAnimator buttonAnimator = ValueAnimator.OfInt(0, 100);
                buttonAnimator.Update += (updateSender, eventArgs) =>
                {
                    int value = (int) eventArgs.Animation.AnimatedValue;

                    var leftButtonVisibility = value < 50 || backButtonAlwaysVisible ? ViewStates.Visible : ViewStates.Invisible;
                    var rightButtonVisibility = value >= 50 && !backButtonAlwaysVisible ? ViewStates.Visible : ViewStates.Invisible;

                    _backButton.Alpha = backButtonAlwaysVisible ? 1 : System.Math.Max(0, (100 - value * 2) / 100.0f);
                    _backButton.Visibility = leftButtonVisibility;
                    _collapseButton.Alpha = System.Math.Max(0, (value * 2 - 100) / 100.0f);
                    _collapseButton.Visibility = rightButtonVisibility;
                };
                animatorsList.Add(buttonAnimator);
            }

            //header height
            ValueAnimator heightAnimator = ValueAnimator.OfInt(sizeFrom, sizeTo);
            // Height is applied through layout params on every frame, so each frame requests a new
            // layout.
            heightAnimator.Update += (updateSender, eventArgs) =>
            {
                var value = (Integer) eventArgs.Animation.AnimatedValue;

                _navigationHeader.LayoutParameters.Height = value.IntValue();
                _navigationHeader.RequestLayout();
            };
            animatorsList.Add(heightAnimator);

            //text colors
            ValueAnimator textColorAnimator = ObjectAnimator.OfInt(_userName, "TextColor", colorFrom, colorTo);
            // ArgbEvaluator blends each color channel separately, rather than interpolating the
            // raw int.
            textColorAnimator.SetEvaluator(new ArgbEvaluator());
            animatorsList.Add(textColorAnimator);

            //text width
            ValueAnimator textWidthAnimator = ValueAnimator.OfInt(userNameWidthFrom, userNameWidthTo);
            // Name width goes from the title placeholder width when collapsed to the name
            // placeholder width when expanded.
            textWidthAnimator.Update += (updateSender, eventArgs) =>
            {
                var value = (Integer) eventArgs.Animation.AnimatedValue;

                _userName.LayoutParameters.Width = value.IntValue();
                _userName.RequestLayout();
            };
            animatorsList.Add(textWidthAnimator);

            //text coordinates
            Animator textXAnimator = ObjectAnimator.OfFloat(_userName, "TranslationX", userNameCoordsFrom[0], userNameCoordsTo[0]);
            // Name position goes from the title placeholder's header-relative coordinates to the
            // name placeholder's.
            animatorsList.Add(textXAnimator);

            Animator textYAnimator = ObjectAnimator.OfFloat(_userName, "TranslationY", userNameCoordsFrom[1], userNameCoordsTo[1]);
            animatorsList.Add(textYAnimator);

            //userpic - scale
            Animator userpicScaleXAnimator = ObjectAnimator.OfFloat(_userpic, "ScaleX", scaleFrom, scaleTo);
            // The user pic grows from 0.45 to full size as it moves from the right button to its
            // placeholder.
            animatorsList.Add(userpicScaleXAnimator);

            Animator userpicScaleYAnimator = ObjectAnimator.OfFloat(_userpic, "ScaleY", scaleFrom, scaleTo);
            animatorsList.Add(userpicScaleYAnimator);

            //userpic - translate
            Animator userpicXAnimator = ObjectAnimator.OfFloat(_userpic, "TranslationX", rightButtonCoordsFrom[0], userpicCoordsTo[0]);
            // The user pic moves from the right button's coordinates when collapsed to the user
            // pic placeholder's when expanded.
            animatorsList.Add(userpicXAnimator);

            Animator userpicYAnimator = ObjectAnimator.OfFloat(_userpic, "TranslationY", rightButtonCoordsFrom[1], userpicCoordsTo[1]);
            animatorsList.Add(userpicYAnimator);

            //play animator
            AnimatorSet animatorSet = new AnimatorSet();
            animatorSet.SetDuration(ProfileInfoAnimationDuration);
            ITimeInterpolator timeInterpolator = new AccelerateDecelerateInterpolator();

            if (reverseInterpolation)
            {
                // With AccelerateDecelerateInterpolator as the base, this yields 1 at the start
                // and 0 at the end.
                timeInterpolator = new ReverseInterpolator(timeInterpolator);
            }

            animatorSet.PlayTogether(animatorsList.ToArray());
            animatorSet.SetInterpolator(timeInterpolator);
            animatorSet.Start();

            // For a snap, Start followed by End jumps every animator straight to its final value,
            // so the header reaches the same look with no visible motion.
            if (!animated)
                animatorSet.End();
        }

        /// <summary>
        /// Collapses the header if it is expanded and no contact acceptance is pending.
        /// </summary>
        public void CollapseHeader()
        {
            // Collapses only from Expanded, and never while a contact acceptance is pending.
            if (DataContext != null && !DataContext.ShouldAcceptContact && HeaderState == ChatDialogHeaderState.ExpandedState)
            {
                HeaderState = ChatDialogHeaderState.CollapsedState;
                SwitchHeaderToState(HeaderState, true);
            }
        }

        #region IMvxBindingContextOwner

        protected IMvxAndroidBindingContext AndroidBindingContext { get { return _bindingContext; } }
        private IMvxAndroidBindingContext _bindingContext;

        public IMvxBindingContext BindingContext
        {
            get { return _bindingContext; }
            // The binding context is created once in Initialize and cannot be replaced.
            set { throw new NotImplementedException("BindingContext is readonly"); }
        }

        protected View Content { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bindings are cleared and the cached model dropped before Cheeseknife nulls the
                // injected fields.
                this.ClearAllBindings();
                _cachedDataContext = null;
                // Cheeseknife resets injected fields to null.
               Cheeseknife.Reset(this);
            }
            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;

            // Restores the cached model only if none was set while the view was detached.
            if (_cachedDataContext != null && DataContext == null)
            {
                DataContext = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // The view still counts as attached here, so the null goes straight to the binding
            // context; ContextChanged then sees null and leaves the state unchanged.
            _cachedDataContext = DataContext;
            DataContext = null;

            base.OnDetachedFromWindow();

            // Cleared after the base call, so any DataContext set from now on is only cached.
            _isAttachedToWindow = false;
        }

        public bool LoggedIn
        {
            get { return _loggedIn; }
            set
            {
                _loggedIn = value;
                // Recomputes the state immediately; the visual change waits for the next layout
                // pass.
                ContextChanged(DataContext, LoggedIn);
            }
        }

        /// <summary>
        /// Logged in with a pending contact acceptance gives Expanded, logged in without one gives
        /// Collapsed, and logged out gives Pending; a null view model leaves the state unchanged.
        /// None of this animates.
        /// </summary>
        private void ContextChanged(ChatDialogViewModel dataContext, bool loggedIn)
        {
            if (dataContext != null)
            {
                if (loggedIn)
                {
                    HeaderState = dataContext.ShouldAcceptContact ? ChatDialogHeaderState.ExpandedState : ChatDialogHeaderState.CollapsedState;
                }
                else
                {
                    HeaderState = ChatDialogHeaderState.Pending;
                }
            }
        }


        private int _templateId;

        [MvxSetToNullAfterBinding]
        public ChatDialogViewModel DataContext
        {
            get { return (ChatDialogViewModel)_bindingContext.DataContext; }
            set
            {
                // While detached, the value is only cached and the binding context is cleared, so
                // the getter returns null and ContextChanged changes nothing.
                if (_isAttachedToWindow)
                {
                    _bindingContext.DataContext = value;
                }
                else
                {
                    _cachedDataContext = value;
                    if (_bindingContext.DataContext != null)
                    {
                        _bindingContext.DataContext = null;
                    }
                }

                ContextChanged(DataContext, LoggedIn);
            }
        }

        #endregion

        /// <summary>
        /// Mirrors the wrapped interpolator, returning 1 - f(t), so the same animators play
        /// backward from the expanded values to the collapsed values.
        /// </summary>
        public class ReverseInterpolator : LinearInterpolator
        {
            private ITimeInterpolator baseInterpolator;
            public ReverseInterpolator(ITimeInterpolator baseInterpolator)
            {
                this.baseInterpolator = baseInterpolator;
            }
            public override float GetInterpolation(float paramFloat)
            {
                return 1 - baseInterpolator.GetInterpolation(paramFloat);
            }
        }
    }
}
