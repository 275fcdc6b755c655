// Stand-in for Mono.Android's Android.App.Dialog, AlertDialog (+Builder), ProgressDialog and the
// Android.Content dialog interfaces: a showing dialog is in Android.Host.Device.Dialogs with its window;
// an alert's title, message, items and buttons are views (buttons android:id/button1..3, tappable).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Content
{
	public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

	public interface IDialogInterface : IJavaObject
	{
		void Cancel ();
		void Dismiss ();
	}

	public interface IDialogInterfaceOnClickListener : IJavaObject
	{
		void OnClick (IDialogInterface dialog, int which);
	}

	public interface IDialogInterfaceOnCancelListener : IJavaObject
	{
		void OnCancel (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnDismissListener : IJavaObject
	{
		void OnDismiss (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnShowListener : IJavaObject
	{
		void OnShow (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnKeyListener : IJavaObject
	{
		bool OnKey (IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public DialogClickEventArgs (DialogButtonType which) : this ((int) which) { }
		public int Which { get; }
	}

	public class DialogKeyEventArgs : EventArgs
	{
		public DialogKeyEventArgs (bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
		public bool Handled { get; set; }
		public Keycode KeyCode { get; }
		public KeyEvent Event { get; }
	}
}

namespace Android.App
{
	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public class Dialog : Java.Lang.Object, IDialogInterface, Window.ICallback
	{
		bool created, cancelable = true;
		IDialogInterfaceOnCancelListener cancelListener;
		IDialogInterfaceOnDismissListener dismissListener;
		IDialogInterfaceOnShowListener showListener;
		IDialogInterfaceOnKeyListener keyListener;

		public Dialog (Context context) : this (context, 0) { }
		public Dialog (Context context, int themeResId)
		{
			// A zero theme keeps the given context in this stub. Android instead resolves the
			// context's default dialog theme.
			Context = themeResId != 0 ? new ContextThemeWrapper (context, themeResId) : context;
			for (var c = context; c != null && OwnerActivity == null; c = (c as ContextWrapper)?.BaseContext)
				OwnerActivity = c as Activity;
			Window = new Window (Context) { Callback = this };
		}
		protected Dialog (Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : this (context)
		{
			this.cancelable = cancelable;
			this.cancelListener = cancelListener;
		}
		protected Dialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context Context { get; }
		public Activity OwnerActivity { get; set; }
		public Window Window { get; }
		public LayoutInflater LayoutInflater => Window.LayoutInflater;
		public bool IsShowing { get; private set; }
		public View CurrentFocus => Window.CurrentFocus;

		public event EventHandler CancelEvent;
		public event EventHandler DismissEvent;
		public event EventHandler ShowEvent;
		public event EventHandler<DialogKeyEventArgs> KeyPress;

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnStop () { }
		public virtual void OnContentChanged () { }
		public virtual void OnWindowAttributesChanged (WindowManagerLayoutParams @params) { }
		public virtual void OnAttachedToWindow () { }
		public virtual void OnDetachedFromWindow () { }

		public void Create ()
		{
			if (created)
				return;
			created = true;
			OnCreate (null);
		}

		/// <summary>Shows the dialog: its window is attached and it joins Device.Dialogs.</summary>
		public virtual void Show ()
		{
			if (!Device.IsMainThread) {
				Device.Post (Show);
				return;
			}
			if (IsShowing) {
				Window.DecorView.Visibility = ViewStates.Visible;
				return;
			}
			Create ();
			OnStart ();
			IsShowing = true;
			Device.AddDialog (this);
			Window.Attach ();
			ShowEvent?.Invoke (this, EventArgs.Empty);
			showListener?.OnShow (this);
		}

		public virtual void Hide ()
		{
			if (IsShowing)
				Window.DecorView.Visibility = ViewStates.Gone;
		}

		public virtual void Dismiss ()
		{
			if (Device.IsMainThread)
				DismissNow ();
			else
				Device.Post (DismissNow);
		}

		internal void DismissNow ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			Device.RemoveDialog (this);
			Window.Detach ();
			OnStop ();
			DismissEvent?.Invoke (this, EventArgs.Empty);
			dismissListener?.OnDismiss (this);
		}

		public virtual void Cancel ()
		{
			// The cancel event and listener run at once here. Android delivers the cancel through
			// a message posted to the dialog's handler.
			CancelEvent?.Invoke (this, EventArgs.Empty);
			cancelListener?.OnCancel (this);
			Dismiss ();
		}

		/// <summary>Back: a cancelable dialog is cancelled.</summary>
		public virtual void OnBackPressed ()
		{
			// The key listener and KeyPress see only a made-up Back key-up and are asked from
			// here. On Android they are consulted during key dispatch before OnBackPressed, which
			// itself just cancels a cancelable dialog.
			var handled = false;
			if (keyListener != null)
				handled = keyListener.OnKey (this, Keycode.Back, new KeyEvent (KeyEventActions.Up, Keycode.Back));
			if (!handled && KeyPress != null) {
				var args = new DialogKeyEventArgs (false, Keycode.Back, new KeyEvent (KeyEventActions.Up, Keycode.Back));
				KeyPress (this, args);
				handled = args.Handled;
			}
			if (!handled && cancelable)
				Cancel ();
		}

		public void SetCancelable (bool flag) => cancelable = flag;
		/// <summary>
		/// Empty here, so touches outside never cancel the dialog. On Android, passing true makes
		/// an outside touch cancel it.
		/// </summary>
		public void SetCanceledOnTouchOutside (bool cancel) { }
		public void SetOnCancelListener (IDialogInterfaceOnCancelListener listener) => cancelListener = listener;
		public void SetOnDismissListener (IDialogInterfaceOnDismissListener listener) => dismissListener = listener;
		public void SetOnShowListener (IDialogInterfaceOnShowListener listener) => showListener = listener;
		public void SetOnKeyListener (IDialogInterfaceOnKeyListener listener) => keyListener = listener;

		public virtual void SetTitle (Java.Lang.ICharSequence title) => Window.SetTitle (title);
		public void SetTitle (string title) => SetTitle (title == null ? null : new Java.Lang.String (title));
		public virtual void SetTitle (int titleId) => SetTitle (Context.GetString (titleId));

		public void SetContentView (int layoutResID) => Window.SetContentView (layoutResID);
		public void SetContentView (View view) => Window.SetContentView (view);
		public void SetContentView (View view, ViewGroup.LayoutParams @params) => Window.SetContentView (view, @params);
		public View FindViewById (int id) => Window.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);
		public bool RequestWindowFeature (WindowFeatures featureId) => Window.RequestFeature (featureId);
	}

	[Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Dialog
	{
		Java.Lang.ICharSequence title, message;
		View customView;
		string [] items;
		EventHandler<DialogClickEventArgs> itemHandler;
		readonly Dictionary<int, (Java.Lang.ICharSequence Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new Dictionary<int, (Java.Lang.ICharSequence, EventHandler<DialogClickEventArgs>)> ();
		readonly Dictionary<int, Button> buttonViews = new Dictionary<int, Button> ();
		TextView titleView, messageView;

		protected AlertDialog (Context context) : base (context) { }
		protected AlertDialog (Context context, int themeResId) : base (context, themeResId) { }
		protected AlertDialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>Builds the dialog's views: title, message, items, the custom view, then the buttons.</summary>
		protected override void OnCreate (Bundle savedInstanceState)
		{
			var root = new LinearLayout (Context) { Orientation = Orientation.Vertical };
			if (title != null)
				root.AddView (titleView = new TextView (Context) { Id = AlertTitleId, TextFormatted = title });
			if (message != null)
				root.AddView (messageView = new TextView (Context) { Id = Android.Resource.Id.Message, TextFormatted = message });
			if (items != null) {
				var list = new LinearLayout (Context) { Id = Android.Resource.Id.List, Orientation = Orientation.Vertical };
				for (int i = 0; i < items.Length; i++) {
					var which = i;
					var row = new TextView (Context) { Text = items [i] };
					row.Click += (s, e) => {
						itemHandler?.Invoke (this, new DialogClickEventArgs (which));
						Dismiss ();
					};
					list.AddView (row);
				}
				root.AddView (list);
			}
			if (customView != null)
				root.AddView (customView);
			var bar = new LinearLayout (Context) { Orientation = Orientation.Horizontal };
			foreach (var which in new [] { (int) DialogButtonType.Neutral, (int) DialogButtonType.Negative, (int) DialogButtonType.Positive }) {
				if (!buttons.TryGetValue (which, out var b))
					continue;
				var button = new Button (Context) { Id = ButtonId (which), TextFormatted = b.Text };
				button.Click += (s, e) => {
					buttons [which].Handler?.Invoke (this, new DialogClickEventArgs (which));
					Dismiss ();
				};
				buttonViews [which] = button;
				bar.AddView (button);
			}
			if (bar.ChildCount > 0)
				root.AddView (bar);
			SetContentView (root);
		}

		// aapt id of the framework's alertTitle is private; the stand-in uses android:id/title.
		const int AlertTitleId = Android.Resource.Id.Title;

		static int ButtonId (int which) => which == (int) DialogButtonType.Positive ? Android.Resource.Id.Button1
			: which == (int) DialogButtonType.Negative ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;

		public Button GetButton (int whichButton) => buttonViews.TryGetValue (whichButton, out var b) ? b : null;
		public Button GetButton (DialogButtonType whichButton) => GetButton ((int) whichButton);

		public override void SetTitle (Java.Lang.ICharSequence title)
		{
			this.title = title;
			if (titleView != null)
				titleView.TextFormatted = title;
			base.SetTitle (title);
		}

		public void SetMessage (Java.Lang.ICharSequence message)
		{
			this.message = message;
			if (messageView != null)
				messageView.TextFormatted = message;
		}
		public void SetMessage (string message) => SetMessage (message == null ? null : new Java.Lang.String (message));

		public void SetView (View view) => customView = view;

		public void SetButton (int whichButton, Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => buttons [whichButton] = (text, handler);
		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => SetButton (whichButton, new Java.Lang.String (text), handler);

		internal void SetItems (string [] items, EventHandler<DialogClickEventArgs> handler)
		{
			this.items = items;
			itemHandler = handler;
		}

		[Register ("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly int theme;
			Java.Lang.ICharSequence title, message;
			View view;
			int viewLayout;
			string [] items;
			EventHandler<DialogClickEventArgs> itemHandler;
			bool cancelable = true;
			IDialogInterfaceOnCancelListener cancelListener;
			IDialogInterfaceOnDismissListener dismissListener;
			IDialogInterfaceOnKeyListener keyListener;
			readonly Dictionary<int, (Java.Lang.ICharSequence, EventHandler<DialogClickEventArgs>)> buttons = new Dictionary<int, (Java.Lang.ICharSequence, EventHandler<DialogClickEventArgs>)> ();

			public Builder (Context context) : this (context, 0) { }
			public Builder (Context context, int themeResId) { Context = context; theme = themeResId; }
			protected Builder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public Context Context { get; }

			static Java.Lang.ICharSequence Text (string s) => s == null ? null : new Java.Lang.String (s);
			string Str (int id) => Context.GetString (id);
			static EventHandler<DialogClickEventArgs> Wrap (IDialogInterfaceOnClickListener l)
				=> l == null ? null : (EventHandler<DialogClickEventArgs>) ((s, e) => l.OnClick ((IDialogInterface) s, e.Which));

			public Builder SetTitle (Java.Lang.ICharSequence title) { this.title = title; return this; }
			public Builder SetTitle (string title) => SetTitle (Text (title));
			public Builder SetTitle (int titleId) => SetTitle (Str (titleId));
			public Builder SetMessage (Java.Lang.ICharSequence message) { this.message = message; return this; }
			public Builder SetMessage (string message) => SetMessage (Text (message));
			public Builder SetMessage (int messageId) => SetMessage (Str (messageId));
			/// <summary>
			/// Both icon setters ignore their argument here. Android shows the icon beside the
			/// alert's title.
			/// </summary>
			public Builder SetIcon (int iconId) => this;
			public Builder SetIcon (Android.Graphics.Drawables.Drawable icon) => this;
			public Builder SetView (View view) { this.view = view; return this; }
			public Builder SetView (int layoutResId) { viewLayout = layoutResId; return this; }
			public Builder SetCancelable (bool cancelable) { this.cancelable = cancelable; return this; }
			public Builder SetOnCancelListener (IDialogInterfaceOnCancelListener listener) { cancelListener = listener; return this; }
			public Builder SetOnDismissListener (IDialogInterfaceOnDismissListener listener) { dismissListener = listener; return this; }
			public Builder SetOnKeyListener (IDialogInterfaceOnKeyListener listener) { keyListener = listener; return this; }

			Builder Button (DialogButtonType which, Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler)
			{
				buttons [(int) which] = (text, handler);
				return this;
			}
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogButtonType.Positive, Text (text), handler);
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (Str (textId), handler);
			public Builder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) => SetPositiveButton (text, Wrap (listener));
			public Builder SetPositiveButton (int textId, IDialogInterfaceOnClickListener listener) => SetPositiveButton (Str (textId), Wrap (listener));
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogButtonType.Negative, Text (text), handler);
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (Str (textId), handler);
			public Builder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) => SetNegativeButton (text, Wrap (listener));
			public Builder SetNegativeButton (int textId, IDialogInterfaceOnClickListener listener) => SetNegativeButton (Str (textId), Wrap (listener));
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogButtonType.Neutral, Text (text), handler);
			public Builder SetNeutralButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton (Str (textId), handler);
			public Builder SetNeutralButton (string text, IDialogInterfaceOnClickListener listener) => SetNeutralButton (text, Wrap (listener));
			public Builder SetNeutralButton (int textId, IDialogInterfaceOnClickListener listener) => SetNeutralButton (Str (textId), Wrap (listener));

			public Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler)
			{
				this.items = items;
				itemHandler = handler;
				return this;
			}
			public Builder SetItems (Java.Lang.ICharSequence [] items, EventHandler<DialogClickEventArgs> handler) => SetItems (Array.ConvertAll (items, i => i?.ToString ()), handler);
			public Builder SetItems (int itemsId, EventHandler<DialogClickEventArgs> handler) => SetItems (Context.Resources.GetStringArray (itemsId), handler);
			public Builder SetItems (string [] items, IDialogInterfaceOnClickListener listener) => SetItems (items, Wrap (listener));

			public virtual AlertDialog Create ()
			{
				var d = new AlertDialog (Context, theme);
				if (title != null)
					d.SetTitle (title);
				d.SetMessage (message);
				d.SetItems (items, itemHandler);
				if (view == null && viewLayout != 0)
					view = LayoutInflater.From (d.Context).Inflate (viewLayout, null);
				d.SetView (view);
				foreach (var b in buttons)
					d.buttons [b.Key] = b.Value;
				d.SetCancelable (cancelable);
				d.SetOnCancelListener (cancelListener);
				d.SetOnDismissListener (dismissListener);
				d.SetOnKeyListener (keyListener);
				return d;
			}

			public virtual AlertDialog Show ()
			{
				var d = Create ();
				d.Show ();
				return d;
			}
		}
	}

	[Register ("android/app/ProgressDialog", DoNotGenerateAcw = true)]
	public class ProgressDialog : AlertDialog
	{
		public const int StyleSpinner = 0;
		public const int StyleHorizontal = 1;

		ProgressBar bar;
		TextView text;
		bool indeterminate = true;
		int progress, max = 100;
		Java.Lang.ICharSequence message;

		public ProgressDialog (Context context) : base (context) { }
		public ProgressDialog (Context context, int theme) : base (context, theme) { }
		protected ProgressDialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static ProgressDialog Show (Context context, string title, string message) => Show (context, title, message, false, false);
		public static ProgressDialog Show (Context context, string title, string message, bool indeterminate) => Show (context, title, message, indeterminate, false);
		public static ProgressDialog Show (Context context, string title, string message, bool indeterminate, bool cancelable)
		{
			var d = new ProgressDialog (context);
			if (title != null)
				d.SetTitle (title);
			d.SetMessage (message);
			d.Indeterminate = indeterminate;
			d.SetCancelable (cancelable);
			d.Show ();
			return d;
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			var root = new LinearLayout (Context) { Orientation = Orientation.Horizontal };
			bar = new ProgressBar (Context) { Id = Android.Resource.Id.Progress, Indeterminate = indeterminate, Max = max, Progress = progress };
			text = new TextView (Context) { Id = Android.Resource.Id.Message, TextFormatted = message };
			root.AddView (bar);
			root.AddView (text);
			SetView (root);
			base.OnCreate (savedInstanceState);
		}

		public new void SetMessage (Java.Lang.ICharSequence message)
		{
			this.message = message;
			if (text != null)
				text.TextFormatted = message;
		}
		public new void SetMessage (string message) => SetMessage (message == null ? null : new Java.Lang.String (message));

		/// <summary>
		/// Empty here, so the same bar shows whatever the style. Android switches between a spinner
		/// and a horizontal bar with progress numbers.
		/// </summary>
		public void SetProgressStyle (int style) { }
		public bool Indeterminate { get => indeterminate; set { indeterminate = value; if (bar != null) bar.Indeterminate = value; } }
		public int Progress { get => progress; set { progress = value; if (bar != null) bar.Progress = value; } }
		public int Max { get => max; set { max = value; if (bar != null) bar.Max = value; } }
	}
}
