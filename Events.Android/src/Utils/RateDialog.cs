/*
 * Shows a full-screen rating dialog, reports the tapped rating through RateButtonClicked, and
 * raises Closed when the dialog is dismissed. CreateAndShowDialog creates the dialog and
 * binding-inflates the view. The private constructor wires the buttons and clicks, and
 * CreateAndShowDialog then shows the dialog, sets its view and stretches its window. A rate tap or
 * a background tap requests closing once, guarded by a lock and a flag. The dismissal and all view
 * changes are posted to a handler on the main looper. Dispose releases the view, the dialog and
 * the handler.
 */
namespace Events.Android.Utils
{
    using System;
    using System.Collections.Generic;
    using global::Android.App;
    using global::Android.Content;
    using global::Android.OS;
    using global::Android.Views;
    using global::Android.Widget;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Binding.Droid.BindingContext;
    using Graphics = global::Android.Graphics;

    public sealed partial class RateDialog : IDisposable
    {
        public sealed class RateButtonClickedEventArgs : EventArgs
        {
            public RateButtonClickedEventArgs(float value)
            {
                RatingValue = value;
            }

            public float RatingValue { get; private set; }
        }

        private const string LTAG = "RateDialog";

        /// <summary>
        /// Background drawables for an unselected and a selected rating button.
        /// </summary>
        private static readonly int _rateButtonBackgroundClear = Resource.Drawable.button_rate_clear;
        private static readonly int _rateButtonBackgroundRated = Resource.Drawable.button_rate_rated;

        /// <summary>
        /// Set once by RequestClose and never reset, so after the first rate or background tap
        /// further rate taps are ignored.
        /// </summary>
        private bool _closeRequested;
        private View _view;
        private Dialog _dialog;
        private Handler _handler;
        /// <summary>
        /// Lock shared by both click handlers, so a rate tap and a background tap can't interleave.
        /// </summary>
        private volatile object _clickSynchronizator = new object();

        private RateDialog(View view, Dialog dialog, Handler handler)
        {
            _view = view;
            _dialog = dialog;
            _handler = handler;

            SetupRateButtons(_view);
            _view.Click += OnBackgroundClick;
            _dialog.DismissEvent += OnDialogDismissed;

            var ratingContainer = view.FindViewById<ViewGroup>(Resource.Id.rate_wrapper);
            // The empty click handler makes the rating area consume taps, so taps between buttons
            // don't reach the background handler and close the dialog.
            ratingContainer.Click += (sender, e) => { };
        }

        public event EventHandler<RateButtonClickedEventArgs> RateButtonClicked;
        public event EventHandler Closed;

        private void OnDialogDismissed(object sender, EventArgs e)
        {
            if (Closed != null)
            {
                Closed(this, EventArgs.Empty);
            }
        }

        public void SetTitle(int resId)
        {
            // Posted to the handler so the view is changed on the main looper, whatever thread
            // calls this.
            _handler.Post(() => _view.FindViewById<TextView>(Resource.Id.rate_title_view).SetText(resId));
        }

        public void SetTitle(string title)
        {
            _handler.Post(() => _view.FindViewById<TextView>(Resource.Id.rate_title_view).SetText(title, TextView.BufferType.Normal));
        }

        /// <summary>
        /// Each button's Tag text is its rating. The button whose value equals rating gets the
        /// rated background with white text, and the rest are cleared to black text. With tags 1 to
        /// 5 and rating 3, only "3" is highlighted. A tag that doesn't parse counts as 0.
        /// </summary>
        public void SetRating(float rating)
        {
            foreach (var button in GetRatingButtons(_view))
            {
                float value;
                float.TryParse(button.Tag.ToString(), out value);
                
                var background = value == rating ? _rateButtonBackgroundRated : _rateButtonBackgroundClear;
                var textColor = value == rating ? Graphics.Color.White : Graphics.Color.Black;

                _handler.Post(() =>
                    {
                        button.SetBackgroundResource(background);
                        button.SetTextColor(textColor);
                    });
            }
        }

        /// <summary>
        /// Buttons are taken only as the first child of each RelativeLayout directly under
        /// rate_wrapper; other children are skipped.
        /// </summary>
        private IEnumerable<Button> GetRatingButtons(View view)
        {
            var buttons = new List<Button>();

            var ratingContainer = view.FindViewById<ViewGroup>(Resource.Id.rate_wrapper);
            for (var i = 0; i < ratingContainer.ChildCount; i++)
            {
                var rateItemContainer = ratingContainer.GetChildAt(i) as RelativeLayout;
                if (rateItemContainer != null)
                {
                    var rateItem = rateItemContainer.GetChildAt(0) as Button;
                    if (rateItem != null)
                    {
                        buttons.Add(rateItem);
                    }
                }
            }

            return buttons;
        }

        private void SetupRateButtons(View view)
        {
            var buttons = GetRatingButtons(view);

            foreach (var button in buttons)
            {
                button.Click += OnRateButtonClicked;
                // The label is the button's Tag, so Tag drives both the visible text and the
                // reported rating.
                button.SetText(button.Tag.ToString(), TextView.BufferType.Normal);
            }
        }

        /// <summary>
        /// Each button sits in its own container, as found by GetRatingButtons, so each parent's
        /// single TouchDelegate serves one button.
        /// </summary>
        public void ExtendTouchAreasForButtons()
        {
            if (_handler != null && _view != null)
            {
                _handler.Post(() =>
                    {
                        var buttons = GetRatingButtons(_view);

                        foreach (var button in buttons)
                        {
                            View parent = (View)button.Parent;

                            // The bounds of the button within its parent
                            Graphics.Rect delegateArea = new Graphics.Rect();
                            // GetHitRect gives bounds in the parent's coordinates. For example,
                            // (10,10)-(90,60) grows by 50 on every side to (-40,-40)-(140,110).
                            button.GetHitRect(delegateArea);

                            // Extend the touch area of the button beyond its bounds on every side.
                            delegateArea.Bottom += 50;
                            delegateArea.Right += 50;
                            delegateArea.Left -= 50;
                            delegateArea.Top -= 50;

                            // "delegateArea" is the bounds in local coordinates of
                            // the containing view to be mapped to the button.
                            TouchDelegate touchDelegate = new TouchDelegate(delegateArea, button);

                            // Sets the TouchDelegate on the parent view, such that touches
                            // within the touch delegate bounds are routed to the child.
                            parent.TouchDelegate = touchDelegate;
                        }
                    });
            }
        }

        /// <summary>
        /// A rating is taken once: the tapped button is highlighted, the rating is reported, and
        /// the dialog closes.
        /// </summary>
        private void OnRateButtonClicked(object sender, EventArgs e)
        {
            lock (_clickSynchronizator)
            {
                if (_closeRequested)
                {
                    return;
                }

                float value;
                // The rating comes from the tapped button's Tag, or 0 if the Tag doesn't parse.
                // Highlighting, the event and closing all happen inside the lock.
                float.TryParse(((View)sender).Tag.ToString(), out value);
                SetRating(value);

                if (RateButtonClicked != null)
                {
                    RateButtonClicked(this, new RateButtonClickedEventArgs(value));
                }

                // Closing follows the event, so handlers run while the dialog is still shown; the
                // dismissal itself is only posted.
                RequestClose();
            }
        }

        /// <summary>
        /// A tap outside the rating buttons closes the dialog without a rating.
        /// </summary>
        private void OnBackgroundClick(object sender, EventArgs e)
        {
            lock (_clickSynchronizator)
            {
                RequestClose();
            }
        }

        /// <summary>
        /// Callers hold _clickSynchronizator, and the flag turns repeat calls into no-ops, so this
        /// posts Dismiss at most once.
        /// </summary>
        private void RequestClose()
        {
            if (_closeRequested)
            {
                return;
            }

            _closeRequested = true;
            _handler.Post(() => _dialog.Dismiss());
        }

        private void UnsibscribeButtonEvents()
        {
            _dialog.DismissEvent -= OnDialogDismissed;

            if (_view != null)
            {
                var buttons = GetRatingButtons(_view);

                foreach (var button in buttons)
                {
                    button.Click -= OnRateButtonClicked;
                }
            }
        }

        #region Resource release

        public void Dispose()
        {
            Events.Services.Log.Debug(LTAG, "Dispose");

            // Detached first, so a later dismissal no longer raises Closed.
            _dialog.DismissEvent -= OnDialogDismissed;

            if (_view != null)
            {
                _view.Dispose();
            }
            if (_dialog != null)
            {
                _dialog.Dispose();
            }
            if (_handler != null)
            {
                _handler.Dispose();
            }
        }

        #endregion

        #region Package methods

        /// <summary>
        /// Copies the current window attributes, then makes the window fill the screen with no
        /// margins or offsets; called after Show.
        /// </summary>
        private static void SetupLayoutParams(Dialog dialog)
        {
            var layoutParams = new WindowManagerLayoutParams();

            layoutParams.CopyFrom(dialog.Window.Attributes);
            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Gravity = GravityFlags.Fill;
            layoutParams.HorizontalMargin = 0;
            layoutParams.VerticalMargin = 0;
            layoutParams.X = 0;
            layoutParams.Y = 0;

            dialog.Window.Attributes = layoutParams;
        }

        private static View CreateView(IMvxBindingContextOwner bindingContextOwner)
        {
            // Inflates through MvvmCross binding, so bindings in the layout use the owner's
            // binding context; no parent view is given.
            return bindingContextOwner.BindingInflate(Resource.Layout.rate_dialog_form, null);
        }

        public static RateDialog CreateAndShowDialog(Context context, IMvxBindingContextOwner bindingContextOwner)
        {
            Events.Services.Log.Debug(LTAG, "ShowDialog");

            var builder = new AlertDialog.Builder(context, Resource.Style.InnerDialog);
            var alertDialog = builder
                .SetCancelable(true)
                .Create();
            var view = CreateView(bindingContextOwner);
            // Posted work runs on the context's main looper, which the view and dialog changes
            // need.
            var handler = new Handler(context.MainLooper);
            var result = new RateDialog(view, alertDialog, handler);

            // The view is set as content after Show, and the window is sized last, so the sizing
            // applies to the shown window.
            alertDialog.Show();
            alertDialog.SetContentView(view);

            SetupLayoutParams(alertDialog);

            return result;
        }

        #endregion
    }
}
