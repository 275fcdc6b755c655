/*
 * A fragment that lists the user's contacts as contact-info rows added in code, choosing a custom
 * or general layout per item kind. Rows are rebuilt from the view model's collection when the view
 * is created. Between OnStart and OnStop they follow additions and removals through
 * CollectionChanged. Resume and pause start and stop tracking, pause hides the keyboard when the
 * view model asks, and it trims the comment text.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Events.Android.Controls;
using Events.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using System.Collections.Specialized;

namespace Events.Android.Views
{
	[MvxFragment (typeof(MainMenuViewModel), Resource.Id.content_frame, true)]
	[Register ("events.android.views.ShareContactsView")]
	internal class ShareContactsView : BaseFragmentView<ShareContactsViewModel>
	{
		LinearLayout _contactInfo;
		EditText _commentEditText;

		public ShareContactsView ()
		{
		}


		protected override View CreateView (IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			var result = bindingContext.BindingInflate (Resource.Layout.ShareContactsView, null);
			_contactInfo = (LinearLayout) result.FindViewById (Resource.Id.contacts_info);
			_commentEditText = (EditText) result.FindViewById (Resource.Id.sharing_comment_text);

			ReloadContacts ();

			return result;
		}

		void MyContactsChanged (object sender, NotifyCollectionChangedEventArgs args)
		{
			// Only Add and Remove are handled, so Replace, Move and Reset leave the rows
			// unchanged.
			if (args.Action == NotifyCollectionChangedAction.Add) 
			{
				// Add new items
				foreach (MyContactListItem item in args.NewItems) 
				{
					AddContactViewItemForModel (item);
				}
			} 
			else if (args.Action == NotifyCollectionChangedAction.Remove) 
			{
				// remove all view items for these models
				foreach (MyContactListItem item in args.OldItems) 
				{
					// Walking backwards lets rows be removed without skipping the next child. Rows
					// are matched by reference to their DataContext.
					for (var i = _contactInfo.ChildCount - 1; i >= 0; i--) {
						var contactInfoView = _contactInfo.GetChildAt (i) as BaseContactInfoLayout;

						if (null != contactInfoView && item == contactInfoView.DataContext) {
							_contactInfo.RemoveView (contactInfoView);
						}
					}
				}
			}
		}

		void AddContactViewItemForModel (MyContactListItem model)
		{
			BaseContactInfoLayout contentLayout;
			if (model.Kind == MyContactListItem.ContactKind.UserSelection) 
			{
				contentLayout = new CustomContactInfoLayout (Context);
			} 
			else 
			{
				contentLayout = new GeneralContactInfoLayout (Context);
			}
			// The row is added before its DataContext is set. If it is already attached, the item
			// binds at once; otherwise it is cached until attach.
			_contactInfo.AddView (contentLayout);
			contentLayout.DataContext = model;
		}

		void ReloadContacts ()
		{
			_contactInfo.RemoveAllViews ();
			foreach (var contact in ViewModel.MyContacts) 
			{
				AddContactViewItemForModel (contact as MyContactListItem);
			}
		}


		public override void OnResume ()
		{
			base.OnResume ();
			ViewModel.StartTracking ();
			ViewModel.ShouldHideKeyboardOnLeave = true;
		}

		public override void OnPause ()
		{
			ViewModel.FinishTracking ();
			if (ViewModel.ShouldHideKeyboardOnLeave) {
				Utils.KeyboardUtils.HideKeyboard (Activity);
				Activity.CurrentFocus?.ClearFocus ();
			}

			// The comment text is trimmed of surrounding whitespace whenever the view pauses.
			_commentEditText.Text = _commentEditText.Text.Trim ();
			base.OnPause ();
		}

		public override void OnStart ()
		{
			base.OnStart ();
			ViewModel.MyContacts.CollectionChanged += MyContactsChanged;
		}

		public override void OnStop ()
		{
			ViewModel.MyContacts.CollectionChanged -= MyContactsChanged;
			base.OnStop ();
		}
	}
}
