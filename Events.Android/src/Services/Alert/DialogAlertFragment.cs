/*
 * Shows a configurable alert dialog as a support DialogFragment and reports the user's choice to
 * IAlertServiceResponseSink: 1 for positive, -1 for negative and 0 for cancel. Create stores every
 * setting in the fragment's Arguments, with the request bundle serialized to JSON, and OnCreate
 * reads them back. This lets the dialog be rebuilt when Android recreates the fragment.
 * OnCreateDialog moves the given button texts toward the front slots and wires each slot to the
 * handler of the text it holds.
 */
using System.Collections.Generic;

namespace Events.Android.Services.Alert
{
    using System;

    using Events.Services.Alert;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Platform;
    using PlatformBridge.Alert;

    using global::Android.Content;
    using global::Android.OS;
    using global::Android.Support.V4.App;
	using global::Android.Views;

	internal sealed class DialogAlertFragment : DialogFragment, PlatformBridge.Alert.IAlert
    {
        /// <summary>
        /// Argument keys shared by Create, which writes them, and OnCreate, which reads them.
        /// </summary>
        private static class Keys
        {
            public const string Title = "title";
            public const string Message = "message";
            public const string PositiveButton = "positive_button";
            public const string NegativeButton = "negative_button";
            public const string CancelButton = "cancel_button";

            public const string RequestId = "request_id";
            public const string RequestBundle = "bundle";
        }

        private string _title;
        private string _message;
        private string _positiveButton;
        private string _negativeButton;
        private string _cancelButton;

        private string _requestId;
        private IMvxBundle _requestBundle;

        /// <summary>
        /// Android recreates fragments through a public parameterless constructor, so all settings
        /// travel in Arguments instead of constructor parameters.
        /// </summary>
        public DialogAlertFragment()
        {
        }

        public event EventHandler Dismissed;

        public static DialogAlertFragment Create(
            string title,
            string message,
            string positiveButton,
            string negativeButton,
            string cancelButton,
            string requestId,
            IMvxBundle requestBundle)
        {
            var converter = Mvx.Resolve<IMvxJsonConverter>();
            // Only the bundle's Data dictionary is kept, as JSON. A null bundle stores null, and
            // OnCreate then leaves _requestBundle null.
            string requestBundleJson = requestBundle != null ? converter.SerializeObject(requestBundle.Data) : null;

            var fragment = new DialogAlertFragment();
            fragment.Arguments = new Bundle();
            fragment.Arguments.PutString(Keys.Title, title);
            fragment.Arguments.PutString(Keys.Message, message);
            fragment.Arguments.PutString(Keys.PositiveButton, positiveButton);
            fragment.Arguments.PutString(Keys.NegativeButton, negativeButton);
            fragment.Arguments.PutString(Keys.CancelButton, cancelButton);
            fragment.Arguments.PutString(Keys.RequestId, requestId);
            fragment.Arguments.PutString(Keys.RequestBundle, requestBundleJson);
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this._title = this.Arguments.GetString(Keys.Title);
            this._message = this.Arguments.GetString(Keys.Message);
            this._positiveButton = this.Arguments.GetString(Keys.PositiveButton);
            this._negativeButton = this.Arguments.GetString(Keys.NegativeButton);
            this._cancelButton = this.Arguments.GetString(Keys.CancelButton);
            this._requestId = this.Arguments.GetString(Keys.RequestId);

            // The JSON is read back as Dictionary<string, string>, so the bundle is restored with
            // string keys and values.
            var requestBundleJson = this.Arguments.GetString(Keys.RequestBundle);
            if (requestBundleJson != null)
            {
                var converter = Mvx.Resolve<IMvxJsonConverter>();
                var data = converter.DeserializeObject<Dictionary<string, string>>(requestBundleJson);
                this._requestBundle = new MvxBundle(data);
            }
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);

            if (this.Dismissed == null) return;
            this.Dismissed(this, EventArgs.Empty);
        }

        public override void OnStart()
        {
            base.OnStart();

            // This runs once the dialog exists; it copies the window attributes and sets full
            // screen width with content height.
            var alertAttr = new WindowManagerLayoutParams();
            alertAttr.CopyFrom(this.Dialog.Window.Attributes);
            alertAttr.Width = WindowManagerLayoutParams.MatchParent;
            alertAttr.Height = WindowManagerLayoutParams.WrapContent;
            this.Dialog.Window.Attributes = alertAttr;
        }

        public override global::Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            using (var builder = new global::Android.App.AlertDialog.Builder(this.Activity))
            {
                // Buttons are read after GetButton has compacted them. Each slot keeps the handler
                // of the text that moved into it, so the cancel text still reports 0.
                var positiveButton = this.GetButton(DialogButtonType.Positive);
                // If no positive text was given, this slot holds the negative text, or failing
                // that the cancel text, and reports -1 or 0 to match.
                if (positiveButton != null) builder.SetPositiveButton(positiveButton, this._positiveButton != null ? (EventHandler<DialogClickEventArgs>)this.OnPositiveButtonClick : this._negativeButton != null ? (EventHandler<DialogClickEventArgs>)this.OnNegativeButtonClick : this.OnCancelButtonClick);

                var negativeButton = this.GetButton(DialogButtonType.Negative);
                // This slot keeps the negative handler only when both positive and negative texts
                // exist. Otherwise it holds the cancel text and reports 0.
                if (negativeButton != null) builder.SetNegativeButton(negativeButton, this._positiveButton != null && this._negativeButton != null ? (EventHandler<DialogClickEventArgs>)this.OnNegativeButtonClick : this.OnCancelButtonClick);

                var neutralButton = this.GetButton(DialogButtonType.Neutral);
                // The neutral slot is filled only when all three texts are given, and then it
                // holds the cancel text.
                if (neutralButton != null) builder.SetNeutralButton(neutralButton, this.OnCancelButtonClick);

                var title = this._title;
                if (title != null) builder.SetTitle(title);

                var message = this._message;
                if (message != null) builder.SetMessage(message);

                // Back press and outside taps dismiss the dialog only when a cancel text was
                // supplied; such a cancel goes through OnCancel and reports 0.
                var cancelVisible = this._cancelButton != null;
                builder.SetCancelable(cancelVisible);

                var alert = builder.Create();
                alert.SetCanceledOnTouchOutside(cancelVisible);
                alert.SetCancelable(cancelVisible);

                return alert;
            }
        }

        public void Show(FragmentManager fragmentManager)
        {
            // CommitAllowingStateLoss lets the alert be added even after the activity has saved
            // its state, in which case it may be missing after restoration.
            fragmentManager
                .BeginTransaction()
                .Add(this, null)
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// Returns the text for one slot after shifting non-null texts forward in the order
        /// Positive, Negative, Neutral, keeping their relative order. Example: with positive null,
        /// negative No and cancel Cancel, at i = 0 Positive takes No and Negative is cleared. At i
        /// = 1 Negative takes Cancel and Neutral is cleared. The result is Positive No, Negative
        /// Cancel, Neutral null.
        /// </summary>
        private string GetButton(DialogButtonType type)
        {
            // The map is rebuilt from the fields on each call, so the three calls in
            // OnCreateDialog each compute the same layout.
            var buttons = new Dictionary<DialogButtonType, string>();
            buttons[DialogButtonType.Positive] = this._positiveButton;
            buttons[DialogButtonType.Negative] = this._negativeButton;
            buttons[DialogButtonType.Neutral] = this._cancelButton;

            // exchange values to make next cycle to work
            // make first not null
            DialogButtonType[] dialogButtons = { DialogButtonType.Positive, DialogButtonType.Negative, DialogButtonType.Neutral };

            // An empty slot takes the first later non-null text, which clears that later slot; a
            // filled slot is never overwritten.
            for (var i = 0; i < dialogButtons.Length - 1; i++)
            {
                var idButton = dialogButtons[i];
                for (var j = i + 1; j < dialogButtons.Length; j++)
                {
                    var jdButton = dialogButtons[j];
                    if (buttons[idButton] == null)
                    {
                        buttons[idButton] = buttons[jdButton];
                        buttons[jdButton] = null;
                    }
                }
            }
            
            return buttons[type];
        }

        private void OnNegativeButtonClick(object sender, DialogClickEventArgs e)
        {
            var responseSink = Mvx.Resolve<IAlertServiceResponseSink>();
            // -1 marks the negative choice, and the request id and bundle from Arguments identify
            // which request is being answered.
            responseSink.ReceiveAlertResponse(this._requestId, this._requestBundle, -1);
        }

        private void OnPositiveButtonClick(object sender, DialogClickEventArgs e)
        {
            var responseSink = Mvx.Resolve<IAlertServiceResponseSink>();
            responseSink.ReceiveAlertResponse(this._requestId, this._requestBundle, 1);
        }

        private void OnCancelButtonClick(object sender, DialogClickEventArgs e)
        {
            var responseSink = Mvx.Resolve<IAlertServiceResponseSink>();
            // 0 marks cancel, the same code OnCancel sends.
            responseSink.ReceiveAlertResponse(this._requestId, this._requestBundle, 0);
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
			// in case of tapping outside NotCancelable dialog, impossible to force user to make a decision
            var responseSink = Mvx.Resolve<IAlertServiceResponseSink>();
            responseSink.ReceiveAlertResponse(this._requestId, this._requestBundle, 0);
        }
    }
}
