/*
 * Extension methods that show or hide the soft keyboard through InputMethodManager, using a view's
 * window token, or for an activity the view that currently has focus.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace Events.Android.Utils
{
	static class KeyboardUtils
	{
		public static void HideKeyboard(this Activity activity)
		{
			// Nothing happens when the activity is null or no view has focus.
			var view = activity?.CurrentFocus;
			if (view != null)
				view.HideKeyboard();
		}
		
		public static void HideKeyboard(this View view)
		{
			using (var manager = (InputMethodManager) view.Context.GetSystemService(Context.InputMethodService))
			{
				manager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
			}
		}

		public static void ShowKeyboard(this View view)
		{
			using (var manager = (InputMethodManager)view.Context.GetSystemService(Context.InputMethodService))
			{
				// This toggles, so calling it while the keyboard is already shown hides it.
				manager.ToggleSoftInputFromWindow(view.WindowToken, ShowSoftInputFlags.None, HideSoftInputFlags.None);
			}
		}
		
		public static void ShowKeyboardForced(this View view)
		{
			using (var manager = (InputMethodManager)view.Context.GetSystemService(Context.InputMethodService))
			{
				// Forced keeps the keyboard open until it is hidden explicitly.
				manager.ShowSoftInput(view, ShowFlags.Forced);
			}
		}
	}
}
