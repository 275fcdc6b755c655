/*
 * Attaches lifecycle adapters to fragments and lets fragment views apply downloaded updates. While
 * the fragment is resumed, the update adapter holds a main-thread messenger subscription for
 * update-downloaded messages. It asks the fragment's view model to apply any pending update on
 * resume and again on each message. Pausing unsubscribes and disposes the token. The extension
 * class picks adapters from the types a fragment implements and supplies the view model lookup
 * that both fragment adapters use.
 */
using System;
using System.Threading.Tasks;
using Events.Utils.Messaging;
using MvvmCross.Droid.Shared.Fragments.EventSource;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Droid.Support.V4.EventSource;
using Events.Logging;
using MvvmCross.Droid.Shared.Fragments;
using Android.Support.V4.App;
using Events.Android.Views;

namespace Events.Android
{
	public class UpdateServiceFragmentViewAdapter : MvxBaseFragmentAdapter
	{
		private readonly ILogger _logger = LoggerFactory.Create<UpdateServiceFragmentViewAdapter>();

		/// <summary>
		/// Set only between a resume and the following pause; being non-null also stops a second
		/// resume from subscribing twice.
		/// </summary>
		private MvxSubscriptionToken _updateDownloadedSubscription;
		
		public UpdateServiceFragmentViewAdapter(IMvxEventSourceFragment fragment)
			: base(fragment)
		{
		}

		protected override async void HandleResumeCalled(object sender, EventArgs e)
		{
			base.HandleResumeCalled(sender, e);

			if (_updateDownloadedSubscription != null)
				return;

			var messenger = Mvx.Resolve<IMvxMessenger>();
			// The messenger holds this subscription weakly, so the token kept in the field is what
			// keeps it alive until pause.
			_updateDownloadedSubscription = messenger.SubscribeOnMainThread<UpdateDownloadedMessage>(
				async msg => await ApplyUpdateIfNeededAsync(), MvxReference.Weak);

			// The update check runs after the subscription exists, so a message that arrives
			// during it triggers its own check.
			await ApplyUpdateIfNeededAsync();
		}

		protected override void HandlePauseCalled(object sender, EventArgs e)
		{
			base.HandlePauseCalled(sender, e);

			if (_updateDownloadedSubscription == null)
				return;

			var messenger = Mvx.Resolve<IMvxMessenger>();
			// The token is disposed and cleared after unsubscribing so that the next resume
			// subscribes afresh.
			messenger.Unsubscribe<UpdateDownloadedMessage>(_updateDownloadedSubscription);
			_updateDownloadedSubscription.Dispose();
			_updateDownloadedSubscription = null;
		}

		private async Task ApplyUpdateIfNeededAsync()
		{
			var viewModel = FragmentViewAdaptersExtension.GetMxvViewModel(Fragment);

			await viewModel.ApplyUpdateIfNeeded().ConfigureAwait(false);
		}
	}

	public static class FragmentViewAdaptersExtension
	{
		public static void AddEventListeners(this IMvxEventSourceFragment fragment)
		{
			// A fragment can get both adapters when it implements both types.
			if (fragment is ISupportsUpdateApplyingView)
			{
				var updateServiceListener = new UpdateServiceFragmentViewAdapter(fragment);
			}

			if (fragment is Events.Android.Views.BaseFragmentView)
			{
				var updateServiceListener = new LifecycleFragmentViewAdapter(fragment);
			}
		}
	
		/// <summary>
		/// Throws on a null fragment and returns null when the view model is missing or is not a
		/// BaseViewModel; the fragment is expected to be a BaseFragmentView.
		/// </summary>
		public static Events.ViewModels.BaseViewModel GetMxvViewModel(this global::Android.Support.V4.App.Fragment fragment)
		{
			if (fragment == null)
			{
				throw new ArgumentNullException(nameof(fragment));
			}

			var baseFragment = fragment as BaseFragmentView;
			if (baseFragment.ViewModel == null)
			{
				return null;
			}

			var viewModel = baseFragment.ViewModel as Events.ViewModels.BaseViewModel;

			return viewModel;
		}
	}
}
