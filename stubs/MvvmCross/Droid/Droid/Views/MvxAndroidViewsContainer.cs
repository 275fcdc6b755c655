// Stand-in for MvvmCross 4's Android views container (MvvmCross.Droid.Views): activity types by view model type,
// intents for requests (the request kept in a table under an int extra), and view models loaded from intents.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Droid.Views
{
	public interface IMvxAndroidViewModelRequestTranslator
	{
		Intent GetIntentFor(MvxViewModelRequest request);
	}

	public interface IMvxAndroidViewModelLoader
	{
		IMvxViewModel Load(Intent intent, IMvxBundle savedState, Type viewModelTypeHint);
	}

	public interface IMvxAndroidViewsContainer : IMvxViewsContainer, IMvxAndroidViewModelRequestTranslator, IMvxAndroidViewModelLoader
	{
	}

	public class MvxAndroidViewsContainer : MvxViewsContainer, IMvxAndroidViewsContainer
	{
		public const string RequestIdExtra = "MvxLaunchRequestId";

		private static readonly ConcurrentDictionary<int, MvxViewModelRequest> Requests = new ConcurrentDictionary<int, MvxViewModelRequest>();
		private static int _lastRequestId;
		private readonly Context _applicationContext;

		public MvxAndroidViewsContainer(Context applicationContext)
		{
			_applicationContext = applicationContext;
		}

		/// <summary>
		/// An intent for the request's view; the request itself is looked up again by Load.
		/// </summary>
		public virtual Intent GetIntentFor(MvxViewModelRequest request)
		{
			var viewType = GetViewType(request.ViewModelType);
			if (viewType == null)
				throw new MvxException("View Type not found for {0}", request.ViewModelType);
			var intent = new Intent(_applicationContext, viewType);
			var requestId = Interlocked.Increment(ref _lastRequestId);
			Requests[requestId] = request;
			intent.PutExtra(RequestIdExtra, requestId);
			AdjustIntentForPresentation(intent, request);
			return intent;
		}

		protected virtual void AdjustIntentForPresentation(Intent intent, MvxViewModelRequest request)
		{
			intent.AddFlags(ActivityFlags.NewTask);
		}

		/// <summary>
		/// The view model of the request the intent carries; for an intent without one (the launcher, a link), the
		/// default request of the view's own view model type.
		/// </summary>
		public virtual IMvxViewModel Load(Intent intent, IMvxBundle savedState, Type viewModelTypeHint)
		{
			MvxViewModelRequest request = null;
			var requestId = intent?.GetIntExtra(RequestIdExtra, 0) ?? 0;
			if (requestId != 0)
				Requests.TryGetValue(requestId, out request);
			if (request == null)
			{
				if (viewModelTypeHint == null)
					throw new MvxException("No view model request in the intent and no view model type known for the view");
				request = MvxViewModelRequest.GetDefaultRequest(viewModelTypeHint);
			}
			return Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, savedState);
		}
	}
}
