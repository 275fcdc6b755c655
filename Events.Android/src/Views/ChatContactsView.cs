/*
 * Fragment that shows the chat contact list inside the content frame of the main menu screen,
 * without adding itself to the back stack. The chat_contacts layout is inflated through the
 * binding context, so its bindings are attached to this view model.
 */
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Events.Android.Controls;
using Events.ViewModels;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.Views;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Content;
using Android.Support.V4.View;
using Android.Graphics;
using MvvmCross.Platform;
using Events.Android.App.Permissions;
using Events.Services.Alert;
using Android.Provider;
using Android;
using MvvmCross.Binding.BindingContext;
using Events.Android.Permissions;
using Events.Android.Services;

namespace Events.Android.Views
{
	[MvxFragment(typeof(MainMenuViewModel), Resource.Id.content_frame, false)]
	[Register("events.android.views.ChatContactsView")]
	internal sealed class ChatContactsView : BaseFragmentView<ChatContactsViewModel>
	{
		protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			// A null parent with attach false leaves attaching the view to the fragment framework.
			var view = bindingContext.BindingInflate(Resource.Layout.chat_contacts, null, false);
			return view;
		}

		public override void OnResume()
		{
			base.OnResume();

			// Tracking runs only while the fragment is resumed; OnPause ends it with
			// FinishTracking after the base pause has run.
			ViewModel.StartTracking();
		}

		public override void OnPause()
		{
			base.OnPause();

			ViewModel.FinishTracking();
		}
	}
}
