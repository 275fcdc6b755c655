/*
 * A support-library dialog fragment that shows an alert with a title, a message, a positive button
 * and an optional negative button, and runs the caller's callbacks. The constructors only store
 * values. OnCreateDialog builds the AlertDialog from those values when the fragment manager
 * creates the dialog, and Show adds the fragment through a transaction. A positive click runs the
 * positive callback. A negative click and OnCancel both run the negative callback. A null callback
 * makes the click do nothing more.
 */
using System;

namespace Events.Android.PlatformBridge.Alert
{
    using global::Android.App;
    using global::Android.Content;
    using global::Android.OS;
    using DialogFragment = global::Android.Support.V4.App.DialogFragment;
    using FragmentManager = global::Android.Support.V4.App.FragmentManager;

    internal sealed class Alert : DialogFragment, IAlert
    {
        private readonly string _title;
        private readonly string _message;
        private readonly string _positiveBtn;
        private readonly string _negativeBtn;
        private readonly Action _positiveClick;
        private readonly Action _negativeClick;

        /// <summary>
        /// A fragment that the system recreates goes through this constructor, so all its fields
        /// are null: no title, message or button text, no negative button and no callbacks.
        /// </summary>
        public Alert()
        {
        }

        /// <summary>
        /// Gives a single OK button with no callbacks; the negative button is left out because its
        /// text is null.
        /// </summary>
        public Alert(string title, string message)
            : this(title, message, "OK", null, null, null)
        {
        }

        public Alert(string title, string message, string positiveBtn, string negativeBtn, Action positiveClick, Action negativeClick)
        {
            _title = title;

            _message = message;

            _positiveBtn = positiveBtn;
            _negativeBtn = negativeBtn;

            _positiveClick = positiveClick;
            _negativeClick = negativeClick;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity);
            builder.SetTitle(_title)
                .SetMessage(_message)
                .SetPositiveButton(_positiveBtn, OnPositiveButtonClick)
                .SetCancelable(false);

            // The negative button appears only when text was given; a negative callback without
            // text can still run through OnCancel.
            if (_negativeBtn != null)
            {
                builder.SetNegativeButton(_negativeBtn, OnNegativeButtonClick);
            }

            var dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }

        private void OnPositiveButtonClick(object sender, EventArgs args)
        {
            if (_positiveClick == null)
            {
                return;
            }

            _positiveClick();
        }

        private void OnNegativeButtonClick(object sender, EventArgs args)
        {
            if (_negativeClick == null)
            {
                return;
            }

            _negativeClick();
        }

        /// <summary>
        /// Cancelling is handled like the negative button, so the caller receives one callback for
        /// both.
        /// </summary>
        public override void OnCancel(IDialogInterface dialog)
        {
            if (_negativeClick == null)
            {
                return;
            }

            _negativeClick();
        }

        public void Show(FragmentManager fragmentManager)
        {
            // CommitAllowingStateLoss lets the alert be added after the activity has saved its
            // state, where Commit would throw; the fragment may then be missing after a restore.
            // No tag is given, so the fragment can't be found by tag.
            fragmentManager.BeginTransaction().Add(this, null).CommitAllowingStateLoss();
        }
    }
}
