/*
 * Shared fragment for contact lists bound to a BaseContactListViewModel. CreateView inflates the
 * layout, finds the search box, header, list and progress bar, attaches an indexed contacts
 * adapter, and wires search text into the view model's SearchTerm. Subclasses turn off the header
 * or the search by overriding HasActionBar and HasSearch. Each resume asks the view model to
 * reload its items, and Dispose releases the views that were found.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Events.Android.Controls;
using Events.Android.Controls.Adapters;
using Events.Android.Utils;
using Events.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Views
{
	internal abstract class BaseContactListView<TViewModel> : BaseFragmentView<TViewModel>, ISupportsUpdateApplyingView
		where TViewModel : BaseContactListViewModel
	{
		protected SearchView _searchView;
		protected NavigationHeader _navigationHeader;
		protected MvxListView _listView;
		protected global::Android.Widget.ProgressBar _progressBar;

		protected BaseContactListView() { }

		protected virtual bool HasActionBar
		{
			get { return true; }
		}

		protected virtual bool HasSearch
		{
			get { return true; }
		}

		protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			var view = bindingContext.BindingInflate(2130903176, null, false);

			_searchView = view.FindViewById<SearchView>(2131427714);
			_navigationHeader = view.FindViewById<NavigationHeader>(2131427676);
			_listView = view.FindViewById<MvxListView>(global::Android.Resource.Id.List);
			_progressBar = view.FindViewById<global::Android.Widget.ProgressBar>(2131427679);

			// The adapter gets the fragment's binding context so that item templates bind against
			// it.
			_listView.Adapter = new ContactsIndexedAdapter(view.Context, (IMvxAndroidBindingContext) BindingContext);

			// Removing the header from its parent takes it out of the layout entirely, rather than
			// just hiding it.
			if (!HasActionBar)
			{
				((IViewManager) _navigationHeader.Parent).RemoveView(_navigationHeader);
			}

			var searchViewModel = (ISearchableListModel<ContactsListItem>) ViewModel;
			// Both the search box and the view next to it are hidden when search is off or there
			// is no view model.
			if (!HasSearch || searchViewModel == null)
			{
				_searchView.Visibility = ViewStates.Gone;
				view.FindViewById(2131427715).Visibility = ViewStates.Gone;
			}
			else
			{
				_searchView.QueryTextChange += (s, e) =>
				{
					searchViewModel.SearchTerm = e.NewText;
					// Marking the change handled tells the search view that the listener consumed
					// the text.
					e.Handled = true;
				};
				_searchView.Click += (s, e) =>
				{
					// Tapping the collapsed search icon expands it into an editable field.
					_searchView.Iconified = false;
				};
				_searchView.QueryHint = Strings.Search;
			}

			// Tints the indeterminate spinner with the conference colour string, which
			// Color.ParseColor must accept.
			_progressBar.IndeterminateDrawable.SetColorFilter(Color.ParseColor(ViewModel.ConferenceColor), PorterDuff.Mode.SrcIn);

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
			// Items are reloaded every time the fragment comes back to the foreground.
			ViewModel.ReloadItemsAsync();
		}

		public override void OnPause()
		{
			base.OnPause();
			View?.HideKeyboard();
		}

		protected override void Dispose(bool disposing)
		{
			// Each view is disposed once and set to null, so a repeated Dispose skips it.
			if (_searchView != null)
			{
				_searchView.Dispose();
				_searchView = null;
			}
			if (_navigationHeader != null)
			{
				_navigationHeader.Dispose();
				_navigationHeader = null;
			}
			if (_listView != null)
			{
				_listView.Dispose();
				_listView = null;
			}
			if (_progressBar != null)
			{
				_progressBar.Dispose();
				_progressBar = null;
			}
			base.Dispose(disposing);
		}
	}
}
