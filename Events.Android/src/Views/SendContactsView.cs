/*
 * Fragment where the user types an email address and sends contacts. The keyboard's Send action
 * runs SendContactsCommand when it can execute, and the clear icon empties EmailAddress. Sent and
 * FinishCommand are bound from the view model onto the fragment. When Sent turns true, the
 * confirmation animation plays. If Sent is already true when the fragment resumes, FinishCommand
 * runs instead of focusing the field. The keyboard is forced open on resume and hidden on pause.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Input;
using Android.Animation;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Views.Animations;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using Events.Android.Utils;
using Events.ViewModels;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.mainMenuContainer, true)]
    [Register("events.android.views.SendContactsView")]
    internal class SendContactsView : BaseFragmentView<SendContactsViewModel>
    {
        /// <summary>
        /// Duration in milliseconds shared by every animator in the sent animation.
        /// </summary>
        private const long SendAnimationDuration = 300;

        private EditText _emailEditText;
        private LinearLayout _sendLayout;
        private ImageView _sendImageView;
        private TextView _sendTitleTextView;
        private ImageView _clearInputImageView;
        private bool _sent;

        /// <summary>
        /// Bound from the view model and executed in OnResume once contacts have been sent.
        /// </summary>
        public ICommand FinishCommand
        {
            get; set;
        }

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.SendContactsView, null);

            _emailEditText = view.FindViewById<EditText>(Resource.Id.emailEditText);
            _sendLayout = view.FindViewById<LinearLayout>(Resource.Id.sendLayout);
            _sendImageView = view.FindViewById<ImageView>(Resource.Id.sendImageView);
            _sendTitleTextView = view.FindViewById<TextView>(Resource.Id.sendTitleTextView);
            _clearInputImageView = view.FindViewById<ImageView>(Resource.Id.clearInputImageView);

            // Detached again in OnDestroyView, so a recreated view does not leave handlers on the
            // old widgets.
            _emailEditText.EditorAction += EditorActionHandler;
            _clearInputImageView.Click += ClearInputActionHandler;

            var set = this.CreateBindingSet<SendContactsView, SendContactsViewModel>();
            // Bind() with no target binds to the fragment itself, so view-model changes arrive
            // through the Sent and FinishCommand setters.
            set.Bind()
               .For(v => v.Sent)
               .To(vm => vm.Sent);
            set.Bind()
               .For(v => v.FinishCommand)
               .To(vm => vm.FinishCommand);
            set.Apply();

            return view;
        }

        public override void OnDestroyView()
        {
            _emailEditText.EditorAction -= EditorActionHandler;
            _clearInputImageView.Click -= ClearInputActionHandler;

            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Returning to the fragment after sending closes it instead of reopening the keyboard.
            if (Sent)
            {
                FinishCommand?.Execute(null);
            }
            else
            {
                _emailEditText.RequestFocus();
                KeyboardUtils.ShowKeyboardForced(_emailEditText);
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            KeyboardUtils.HideKeyboard(_emailEditText);
        }

        public bool Sent
        {
            get => _sent;
            set
            {
                // Only a change from false to true plays the animation; repeated true values and
                // resets to false do nothing visible.
                if (_sent != value)
                {
                    _sent = value;

                    if (_sent)
                    {
                        AnimateSent();
                    }
                }
            }
        }

        private void AnimateSent()
        {
            // Made visible first because the animators below start it at alpha 0 and offset by its
            // drawable height.
            _sendImageView.Visibility = ViewStates.Visible;

            var animators = new List<Animator>();

            // An int ValueAnimator needs ArgbEvaluator to blend colours per channel; plain integer
            // interpolation would pass through unrelated colours.
            var animator = ValueAnimator.OfInt(ContextCompat.GetColor(Context, Resource.Color.primaryDark), new global::Android.Graphics.Color(92, 184, 92).ToArgb());
            animator.SetEvaluator(new ArgbEvaluator());
            animator.Update += (updateSender, eventArgs) =>
            {
                // The animated value arrives as a boxed Java Integer holding the ARGB colour.
                var color = (Java.Lang.Integer)eventArgs.Animation.AnimatedValue;
                _sendLayout.SetBackgroundColor(new global::Android.Graphics.Color(color.IntValue()));
            };
            animators.Add(animator);

            var translateCancelView = ObjectAnimator.OfFloat(
                _sendImageView,
                "TranslationY",
                _sendImageView.Drawable.IntrinsicHeight,
                0);
            animators.Add(translateCancelView);

            var alphaCancelView = ObjectAnimator.OfFloat(
                _sendImageView,
                "Alpha",
                0,
                1);
            animators.Add(alphaCancelView);

            var translateSendView = ObjectAnimator.OfFloat(
                _sendImageView,
                "TranslationY",
                _sendImageView.Drawable.IntrinsicHeight,
                0);
            animators.Add(translateSendView);

            // Slides the title horizontally by the icon's intrinsic width back to its resting
            // position.
            var translateSendTitleView = ObjectAnimator.OfFloat(_sendTitleTextView, "TranslationX", _sendImageView.Drawable.IntrinsicWidth, 0);
            animators.Add(translateSendTitleView);

            var animatorSet = new AnimatorSet();
            animatorSet.SetDuration(SendAnimationDuration);
            var interpolator = new AccelerateDecelerateInterpolator();
            // All animators run at the same time with one accelerate-decelerate curve.
            animatorSet.PlayTogether(animators.ToArray());
            animatorSet.SetInterpolator(interpolator);
            animatorSet.Start();
        }

        private void EditorActionHandler(object sender, TextView.EditorActionEventArgs args)
        {
            if (args.ActionId == ImeAction.Send)
            {
                if (ViewModel.SendContactsCommand.CanExecute())
                {
                    ViewModel.SendContactsCommand.Execute();
                }

                // The Send action is consumed even when the command cannot execute, and other
                // editor actions are passed on.
                args.Handled = true;
            }
            else
            {
                args.Handled = false;
            }
        }

        private void ClearInputActionHandler(object sender, EventArgs args)
        {
            // Clears the field through the view model's EmailAddress rather than editing the text
            // view directly.
            ViewModel.EmailAddress = string.Empty;
        }
    }
}
