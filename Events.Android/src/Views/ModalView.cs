/*
 * Activity that hosts one MvvmCross fragment in a frame layout. The fragment's view model comes
 * from a request serialized in the intent's "ModalExtras" extra. While resumed, it listens for
 * notification broadcasts and for a local "local.BackInConference" broadcast, which finishes it. A
 * back press is offered to the fragment first.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Events.Android.Services.Notifications;
using Events.Android.Utils;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Support.V7.AppCompat;
using Events.ViewModels;
using MvvmCross.Platform;
using IntentFilter = Android.Content.IntentFilter;

namespace Events.Android.Views
{
    [Activity(Label = "ModalView", ScreenOrientation=ScreenOrientation.Portrait)]
    public class ModalView:  MvxActionBarActivity, IModalView
    {
        private const string _fragmentTag = "ModalView#Fragment";

        private IDisposable _notificationsregistration;
        /// <summary>
        /// This counter is static, so all ModalView instances share it. Each resume registers with
        /// the current value and then increments it, and each pause decrements it. For example,
        /// resuming at 100 registers priority 100 and leaves 101, and the matching pause brings it
        /// back to 100.
        /// </summary>
        private static int _notificationsReceiverPriority = 100;

        private BroadcastReceiver _backInConferenceReceiver;

        public ModalView()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.FrameLayout);

            // The bundle is null only on first creation. On re-creation the fragment manager
            // restores the fragment, and adding it again would stack a second copy.
            if (bundle == null)
            {
                AfterCreate();
            }
        }

        protected virtual void AfterCreate()
        {
            var viewModel = CreateViewModelFromIntent(Intent, null);
            var viewsContainer = Mvx.Resolve<IMvxViewsContainer>();
            // The fragment type is looked up from the view model's runtime type. The fragment is
            // then built through IoC so its constructor dependencies are resolved.
            var viewType = viewsContainer.GetViewType(viewModel.GetType());

            using(var fragmentTransaction = SupportFragmentManager.BeginTransaction())
            {
                var fragment = (MvxFragment)Mvx.IocConstruct(viewType);
                fragment.ViewModel = viewModel;
                fragmentTransaction.Add(Resource.Id.frameLayout, fragment, _fragmentTag);
                fragmentTransaction.Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // A new receiver and presenter are made on each resume, with this activity as context
            // so that alert dialogs attach to it.
            var receiver = new BasicNotificationsReceiver(this, _notificationsReceiverPriority++);
            receiver.NotificationReceived += new BasicNotificationPresenter(this).Handler;
            _notificationsregistration = receiver.StartReceive();

            _backInConferenceReceiver = new ActionBroadcastReceiver(NavigateBack);
            using (var filter = new IntentFilter("local.BackInConference"))
            {
                // LocalBroadcastManager delivers only broadcasts sent within this app's process.
                LocalBroadcastManager.GetInstance(ApplicationContext).RegisterReceiver(_backInConferenceReceiver, filter);
            }
        }

        protected override void OnPause()
        {
            // Disposing the registration stops notification delivery before the activity pauses.
            _notificationsregistration.Dispose();
            _notificationsReceiverPriority--;
            base.OnPause();

            if (_backInConferenceReceiver != null)
            {
                LocalBroadcastManager.GetInstance(ApplicationContext).UnregisterReceiver(_backInConferenceReceiver);
                _backInConferenceReceiver = null;
            }
        }

        private void NavigateBack(Context context, Intent intent)
        {
            Finish();
        }

        public override void OnBackPressed()
        {
            // The fragment in the frame layout handles the back press first. If it is not an
            // IBackHandler, or it returns false, the default back behaviour runs.
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.frameLayout) as IBackHandler;
            var args = new BackHandlerEventArgs();

            if (fragment != null)
                args.BackNavigationHandled = fragment.OnBackPressed();

            if (fragment == null || !args.BackNavigationHandled)
                base.OnBackPressed();
        }

        protected virtual IMvxViewModel CreateViewModelFromIntent(Intent intent, IMvxBundle savedState)
        {
            var serializedRequest = intent.Extras.GetString("ModalExtras");
            // Without the extra there is no request to deserialize, so no view model is produced.
            if (serializedRequest == null)
                return null;

            var serialization = Mvx.Resolve<IMvxNavigationSerializer>();
            var viewModelRequest = serialization.Serializer.DeserializeObject<MvxViewModelRequest>(serializedRequest);

            return ViewModelFromRequest(viewModelRequest, savedState);
        }

        protected virtual IMvxViewModel ViewModelFromRequest(MvxViewModelRequest viewModelRequest, IMvxBundle savedState)
        {
            var loaderService = Mvx.Resolve<IMvxViewModelLoader>();
            var viewModel = loaderService.LoadViewModel(viewModelRequest, savedState);
            return viewModel;
        }

        /// <summary>
        /// Lets view-model code close the modal by finishing this activity.
        /// </summary>
        void IModalView.Close()
        {
            Finish();
        }
    }
}
