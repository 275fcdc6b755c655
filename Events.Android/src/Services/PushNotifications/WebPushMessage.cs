using System;
using Android.Content;
using Android.OS;
using Events.Android.Navigation;
using Events.Navigation;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace Events.Android.Services.PushNotifications
{
	/// <summary>
	/// A push that carries a web page: the page opens in the app's web view, under the push's
	/// alert as its title.
	/// </summary>
	internal sealed class WebPushMessage : IPushMessage
	{
		private const string KeyUrl = "url";
		private const string KeyAlert = "alert";

		private readonly string _title;
		private readonly string _url;

		private WebPushMessage(string title, string url)
		{
			_title = title;
			_url = url;
		}

		/// <summary>
		/// Only an absolute http or https address makes a web push; the alert may be missing.
		/// </summary>
		public static bool TryCreate(Intent src, out WebPushMessage result)
		{
			var url = src.GetStringExtra(KeyUrl);
			Uri uri;
			var success = Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
			result = success ? new WebPushMessage(src.GetStringExtra(KeyAlert), url) : null;
			return success;
		}

		internal static IPushMessage FromParcel(Parcel parcel)
		{
			// Reads title and then url, the same order Fill writes them.
			return new WebPushMessage(parcel.ReadString(), parcel.ReadString());
		}

		public void Fill(Parcel dest)
		{
			dest.WriteString(_title);
			dest.WriteString(_url);
		}

		public override string ToString()
		{
			return string.Format("[WebMessage: title={0} url={1}]", _title, _url);
		}

		public void NotifyStatusBar(Context context)
		{
			new PushMessageNotification(context, this, context.Resources.GetString(Resource.String.app_name), _title ?? _url).Show();
		}

		public void ShowInApp(AndroidActivityTaskLauncher presenter, bool fromNotification)
		{
			presenter.LaunchApplicationAndStartRequest(CreateRequest());
		}

		public void Show(Context context)
		{
			Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(CreateRequest());
		}

		/// <summary>
		/// The page opens modally, with links followed inside the web view.
		/// </summary>
		private MvxViewModelRequest CreateRequest()
		{
			var parameters = UniversalWebViewModel.CreateViewModelParametersBundle(
				WebViewResource.FromUri(_url),
				_title,
				navigationEnabled: true,
				screenName: $"Notification: \"{_title}\"");
			return new MvxViewModelRequest<UniversalWebViewModel>(parameters, PresentationFactory.CreateModal(), new MvxRequestedBy(MvxRequestedByType.Bookmark));
		}
	}
}
