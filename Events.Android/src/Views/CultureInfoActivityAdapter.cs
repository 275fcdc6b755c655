/*
 * Asks the user to pick a language until the culture selection service reports the culture as
 * determined. On create it shows a language dialog through the activity's support fragment manager
 * and subscribes to its selection event. A chosen language is applied as a read-only culture and
 * the dialog is dismissed. On resume, a leftover dialog is dismissed once the culture is
 * determined. The service is resolved lazily on first use.
 */
using System;
using MvvmCross.Platform.Droid.Views;
using MvvmCross.Platform;
using Events.Services;
using Android.Support.V4.App;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using System.Globalization;

namespace Events.Android.Views
{
	public class CultureInfoActivityAdapter
		: MvxBaseActivityAdapter
	{
		private const string DialogFragmentTag = "DialogFragmentTag";
		private readonly Lazy<ICultureSelectionService> _lazyCultureSelectionService;

		public CultureInfoActivityAdapter(IMvxEventSourceActivity eventSource)
			: base(eventSource)
		{
			// Lazy defers resolving the service until the first lifecycle event needs it.
			_lazyCultureSelectionService = new Lazy<ICultureSelectionService>(Mvx.Resolve<ICultureSelectionService>);
		}

		protected override void EventSourceOnCreateCalled(object sender, MvxValueEventArgs<global::Android.OS.Bundle> MvxValueEventArgs)
		{
			base.EventSourceOnCreateCalled(sender, MvxValueEventArgs);

			if (CultureSelectionService.IsCultureDetermined)
				return;

			var fragmentManager = FragmentActivity?.SupportFragmentManager;
			if (fragmentManager != null)
			{
				// A dialog already registered under the tag is reused instead of showing a second
				// one, and this adapter's handler is attached to it either way.
				var chooseLanguageDialog = fragmentManager.FindFragmentByTag(DialogFragmentTag) as ChooseLanguageDialog;
				if (chooseLanguageDialog == null)
				{
					chooseLanguageDialog = ChooseLanguageDialog.Create();
					chooseLanguageDialog.Show(fragmentManager, DialogFragmentTag);
				}

				chooseLanguageDialog.LanguageSelected += OnLanguageSelected;
			}
			else
			{
				// Activities that are not FragmentActivity cannot host the dialog; the error is
				// traced and no language is asked for.
				MvxTrace.Error("Cannot show choose language dialog. {0} is not FragmentActivity", Activity.GetType().Name);
			}
		}

		protected override void EventSourceOnResumeCalled(object sender, EventArgs eventArgs)
		{
			base.EventSourceOnResumeCalled(sender, eventArgs);

			// Dismisses a dialog that is still registered when the culture became determined
			// without it, for example through another activity.
			if (CultureSelectionService.IsCultureDetermined)
			{
				var fragmentManager = FragmentActivity?.SupportFragmentManager;
				if (fragmentManager == null)
					return;

				var chooseLanguageDialog = fragmentManager.FindFragmentByTag(DialogFragmentTag) as ChooseLanguageDialog;
				chooseLanguageDialog?.Dismiss();
			}
		}

		private void OnLanguageSelected(object sender, ChooseLanguageDialog.LanguageSelectedEventArgs e)
		{
			// The CultureInfo constructor throws for an unknown language id; ReadOnly keeps the
			// applied culture from being modified.
			var cultureInfo = CultureInfo.ReadOnly(new CultureInfo(e.LanguageId));
			CultureSelectionService.ApplyCulture(cultureInfo);

			var dialog = (DialogFragment)sender;
			dialog.Dismiss();
		}

		private ICultureSelectionService CultureSelectionService
		{
			get { return _lazyCultureSelectionService.Value; }
		}

		private FragmentActivity FragmentActivity
		{
			get { return Activity as FragmentActivity; }
		}
	}
}
