// Stand-in for Mono.Android's Android.Views.InputMethods: the soft keyboard is a flag the input method
// manager keeps (shown for a view, hidden for a window).
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
	[Flags]
	public enum ImeAction
	{
		ImeNull = 0, Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7,
		ImeMaskAction = 255, ImeFlagNoFullscreen = 33554432, ImeFlagNoExtractUi = 268435456,
	}

	[Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
	[Flags] public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }
	[Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

	[Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
	public sealed class InputMethodManager : Java.Lang.Object
	{
		internal InputMethodManager () { }
		InputMethodManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>True while the soft keyboard is shown.</summary>
		public static bool IsSoftInputShown { get; private set; }

		/// <summary>The view the keyboard was last shown for.</summary>
		public static View ServedView { get; private set; }

		public bool IsActive () => ServedView != null;
		public bool IsActive (View view) => ServedView == view;
		public bool IsAcceptingText => IsSoftInputShown;

		public bool ShowSoftInput (View view, ShowFlags flags)
		{
			if (view == null || !view.IsAttachedToWindow)
				return false;
			ServedView = view;
			IsSoftInputShown = true;
			return true;
		}

		public bool ShowSoftInput (View view, ShowSoftInputFlags flags) => ShowSoftInput (view, (ShowFlags) flags);

		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags)
		{
			// Here any non-null token hides the keyboard and the flags are ignored; Android hides
			// it only when the token belongs to the window being served.
			if (windowToken == null || !IsSoftInputShown)
				return false;
			IsSoftInputShown = false;
			return true;
		}

		public void ToggleSoftInputFromWindow (IBinder windowToken, ShowSoftInputFlags showFlags, HideSoftInputFlags hideFlags)
		{
			if (windowToken != null)
				IsSoftInputShown = !IsSoftInputShown;
		}

		public void ToggleSoftInput (ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsSoftInputShown = !IsSoftInputShown;

		public void RestartInput (View view) { }
	}
}
