// Stand-in for PushSharp.Client's PushHandlerServiceBase: the app's IntentService that turns the push service's
// REGISTRATION and RECEIVE intents into OnRegistered / OnUnRegistered / OnError / OnRecoverableError / OnMessage.

using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace PushSharp.Client
{
    public abstract class PushHandlerServiceBase : IntentService
    {
        readonly string[] _senderIds;

        protected PushHandlerServiceBase(params string[] senderIds)
        {
            _senderIds = senderIds;
        }

        protected PushHandlerServiceBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected abstract void OnRegistered(Context context, string registrationId);

        protected abstract void OnUnRegistered(Context context, string registrationId);

        protected abstract void OnMessage(Context context, Intent intent);

        protected abstract void OnError(Context context, string errorId);

        /// <summary>
        /// Called when registering failed for a passing reason; returning true registers again after a while.
        /// </summary>
        protected virtual bool OnRecoverableError(Context context, string errorId)
        {
            return true;
        }

        protected override void OnHandleIntent(Intent intent)
        {
            if (intent == null)
                return;
            if (intent.Action == PushClient.ActionReceive)
            {
                OnMessage(this, intent);
                return;
            }
            if (intent.Action != PushClient.ActionRegistration)
                return;
            var registrationId = intent.GetStringExtra(PushClient.ExtraRegistrationId);
            var unregistered = intent.GetStringExtra(PushClient.ExtraUnregistered);
            var error = intent.GetStringExtra(PushClient.ExtraError);
            if (!string.IsNullOrEmpty(registrationId))
                OnRegistered(this, registrationId);
            else if (unregistered != null)
                OnUnRegistered(this, unregistered);
            else if (error == PushClient.ErrorServiceNotAvailable)
            {
                if (OnRecoverableError(this, error))
                    PushClient.RetryLater(ApplicationContext, _senderIds);
            }
            else if (error != null)
                OnError(this, error);
        }
    }
}
