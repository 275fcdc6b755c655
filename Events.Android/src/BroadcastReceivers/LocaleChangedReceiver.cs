/*
 * Reacts to the system locale-change broadcast by resolving the preferred UI culture, applying it
 * app-wide and announcing it. It resolves the messenger and culture provider from the MvvmCross
 * IoC container. If the container or either service is not available yet, the broadcast is
 * ignored.
 */
using System.Globalization;
using Android.App;
using Android.Content;
using Events.Services;
using Events.Services.Localization;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.Messenger;

namespace Events.Android.BroadcastReceivers
{
	[BroadcastReceiver, IntentFilter(new[] { Intent.ActionLocaleChanged })]
	internal sealed class LocaleChangedReceiver : BroadcastReceiver
	{
		public LocaleChangedReceiver() { }

		public override void OnReceive(Context context, Intent intent)
		{
			IMvxIoCProvider provider = MvxSingleton<IMvxIoCProvider>.Instance;
			// The broadcast can arrive before MvvmCross has set up its IoC singleton, in which
			// case this is null.
			if (provider != null)
			{
				IMvxMessenger messenger;
				if (provider.TryResolve(out messenger))
				{
					ICultureInfoProvider cultureInfoProvider;
					if (provider.TryResolve(out cultureInfoProvider))
					{
						CultureInfo ci = cultureInfoProvider.GetPreferredCultureForType(CultureInfoType.Ui);
						// Sets the culture for the resource strings as well as the defaults, so
						// text looked up later uses the new locale.
						Strings.Culture = ci;
						CultureInfo.DefaultThreadCurrentCulture = ci;
						// These defaults apply to threads that have not set their own culture. A
						// thread that has already set a culture keeps it.
						CultureInfo.DefaultThreadCurrentUICulture = ci;

						CultureChangedMessage message = new CultureChangedMessage(this, ci);
						// Subscribers to CultureChangedMessage can then refresh any text they have
						// already shown.
						messenger.Publish(message);
					}
				}
			}
		}
	}
}
