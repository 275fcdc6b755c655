// Stand-in for Mono.Android's Android.Views.Window, its layout parameters and flags, the window manager
// and the display: the window holds the decor view with the content frame (android:id/content).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	/// <summary>
	/// Each flag value matches the value of the same constant in Android's
	/// WindowManager.LayoutParams.
	/// </summary>
	[Flags]
	public enum WindowManagerFlags
	{
		AllowLockWhileScreenOn = 1, DimBehind = 2, BlurBehind = 4, NotFocusable = 8, NotTouchable = 16, NotTouchModal = 32,
		TouchableWhenWaking = 64, KeepScreenOn = 128, LayoutInScreen = 256, LayoutNoLimits = 512, Fullscreen = 1024,
		ForceNotFullscreen = 2048, Dither = 4096, Secure = 8192, Scaled = 16384, IgnoreCheekPresses = 32768,
		LayoutInsetDecor = 65536, AltFocusableIm = 131072, WatchOutsideTouch = 262144, ShowWhenLocked = 524288,
		ShowWallpaper = 1048576, TurnScreenOn = 2097152, DismissKeyguard = 4194304, SplitTouch = 8388608,
		HardwareAccelerated = 16777216, LayoutInOverscan = 33554432, TranslucentStatus = 67108864,
		TranslucentNavigation = 134217728, LocalFocusMode = 268435456, DrawsSystemBarBackgrounds = -2147483648,
	}

	[Flags]
	public enum SoftInput
	{
		StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4,
		StateAlwaysVisible = 5, MaskState = 15, AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32,
		AdjustNothing = 48, MaskAdjust = 240, IsForwardNavigation = 256,
	}

	public enum WindowFeatures
	{
		OptionsPanel = 0, NoTitle = 1, Progress = 2, LeftIcon = 3, RightIcon = 4, IndeterminateProgress = 5,
		ContextMenu = 6, CustomTitle = 7, ActionBar = 8, ActionBarOverlay = 9, ActionModeOverlay = 10,
		SwipeToDismiss = 11, ContentTransitions = 12, ActivityTransitions = 13,
	}

	[Register ("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent) { }
		public WindowManagerLayoutParams (int w, int h) : base (w, h) { }
		protected WindowManagerLayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public WindowManagerFlags Flags { get; set; }
		public GravityFlags Gravity { get; set; }
		public int X { get; set; }
		public int Y { get; set; }
		public float HorizontalMargin { get; set; }
		public float VerticalMargin { get; set; }
		public float HorizontalWeight { get; set; }
		public float VerticalWeight { get; set; }
		public float DimAmount { get; set; } = 1f;
		public float Alpha { get; set; } = 1f;
		public float ScreenBrightness { get; set; } = -1f;
		public SoftInput SoftInputMode { get; set; }
		public int WindowAnimations { get; set; }
		public Java.Lang.ICharSequence Title { get; set; }
		public Android.OS.IBinder Token { get; set; }

		public int CopyFrom (WindowManagerLayoutParams o)
		{
			Width = o.Width;
			Height = o.Height;
			Flags = o.Flags;
			Gravity = o.Gravity;
			X = o.X;
			Y = o.Y;
			HorizontalMargin = o.HorizontalMargin;
			VerticalMargin = o.VerticalMargin;
			HorizontalWeight = o.HorizontalWeight;
			VerticalWeight = o.VerticalWeight;
			DimAmount = o.DimAmount;
			Alpha = o.Alpha;
			ScreenBrightness = o.ScreenBrightness;
			SoftInputMode = o.SoftInputMode;
			WindowAnimations = o.WindowAnimations;
			Title = o.Title;
			Token = o.Token;
			// This always returns 1. Android's copyFrom returns a bit mask of the fields that
			// changed, which is zero when nothing changed. It also copies more fields than the
			// ones copied here.
			return 1;
		}
	}

	public interface IWindowManager : IViewManager
	{
		Display DefaultDisplay { get; }
		void RemoveViewImmediate (View view);
	}

	[Register ("android/view/Display", DoNotGenerateAcw = true)]
	public class Display : Java.Lang.Object
	{
		internal Display () { }
		protected Display (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int DisplayId => 0;
		public int Width => View.ScreenWidth;
		public int Height => View.ScreenHeight;
		public void GetSize (Point outSize) { outSize.X = View.ScreenWidth; outSize.Y = View.ScreenHeight; }
		/// <summary>
		/// This gives the same size as GetSize. On Android, GetRealSize includes the areas taken by
		/// system decorations such as the status and navigation bars, and GetSize leaves them out.
		/// </summary>
		public void GetRealSize (Point outSize) => GetSize (outSize);
		public void GetRectSize (Rect outSize) => outSize.Set (0, 0, View.ScreenWidth, View.ScreenHeight);
		public void GetMetrics (DisplayMetrics outMetrics) => Android.Host.Inflation.CopyDisplayMetrics (outMetrics);
		/// <summary>
		/// This gives the same metrics as GetMetrics. On Android, GetRealMetrics includes the
		/// system decoration areas that GetMetrics leaves out.
		/// </summary>
		public void GetRealMetrics (DisplayMetrics outMetrics) => GetMetrics (outMetrics);
	}

	/// <summary>The window manager a context hands out: views added to it get a window of their own.</summary>
	[Register ("android/view/WindowManagerImpl", DoNotGenerateAcw = true)]
	public class WindowManagerImpl : Java.Lang.Object, IWindowManager
	{
		readonly Context context;
		readonly Dictionary<View, Window> windows = new Dictionary<View, Window> ();

		public WindowManagerImpl (Context context) { this.context = context; }
		protected WindowManagerImpl (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Display DefaultDisplay { get; } = new Display ();

		/// <summary>Views added directly to the window manager (overlays), in order.</summary>
		public static IList<View> AddedViews { get; } = new List<View> ();

		public void AddView (View view, ViewGroup.LayoutParams @params)
		{
			// Adding a view that is already added creates a second window. The view's dictionary
			// entry is replaced, and AddedViews lists the view twice. Android instead throws an
			// IllegalStateException when a view has already been added to the window manager.
			var window = new Window (context);
			if (@params is WindowManagerLayoutParams wlp)
				window.Attributes = wlp;
			window.SetContentView (view, new ViewGroup.LayoutParams (@params?.Width ?? ViewGroup.LayoutParams.MatchParent, @params?.Height ?? ViewGroup.LayoutParams.MatchParent));
			windows [view] = window;
			AddedViews.Add (view);
			window.Attach ();
		}

		/// <summary>
		/// This only sets the view's LayoutParameters, and it accepts views that were never added.
		/// Android requires WindowManager.LayoutParams and a view that was added, throwing
		/// IllegalArgumentException otherwise. It also applies the new parameters to the view's
		/// window.
		/// </summary>
		public void UpdateViewLayout (View view, ViewGroup.LayoutParams @params) => view.LayoutParameters = @params;

		public void RemoveView (View view)
		{
			if (!windows.TryGetValue (view, out var window))
				return;
			windows.Remove (view);
			AddedViews.Remove (view);
			window.Detach ();
		}

		public void RemoveViewImmediate (View view) => RemoveView (view);
	}

	/// <summary>An activity's or dialog's window. The owner calls Attach () when it is shown (after
	/// OnResume / Show) and Detach () when it goes away; views in the decor are attached to the window
	/// in between (OnAttachedToWindow, the shared ViewTreeObserver's global layout after each
	/// traversal).</summary>
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public class Window : Java.Lang.Object
	{
		FrameLayout decor;
		FrameLayout content;
		bool traversalScheduled, dispatching;
		LayoutInflater inflater;

		public Window (Context context) { Context = context; }
		protected Window (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context Context { get; }
		public ICallback Callback { get; set; }
		WindowManagerLayoutParams attributes = new WindowManagerLayoutParams ();
		public WindowManagerLayoutParams Attributes {
			get => attributes;
			set {
				attributes.CopyFrom (value);
				OnAttributesChanged ();
			}
		}
		void OnAttributesChanged () => Callback?.OnWindowAttributesChanged (attributes);

		public void AddFlags (WindowManagerFlags flags) => SetFlags (flags, flags);
		public void ClearFlags (WindowManagerFlags flags) => SetFlags (0, flags);
		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask)
		{
			attributes.Flags = (attributes.Flags & ~mask) | (flags & mask);
			OnAttributesChanged ();
		}
		public void SetLayout (int width, int height)
		{
			attributes.Width = width;
			attributes.Height = height;
			OnAttributesChanged ();
		}
		public void SetGravity (GravityFlags gravity) { attributes.Gravity = gravity; OnAttributesChanged (); }
		public void SetDimAmount (float amount) { attributes.DimAmount = amount; OnAttributesChanged (); }
		public void SetSoftInputMode (SoftInput mode) { attributes.SoftInputMode = mode; OnAttributesChanged (); }
		public void SetWindowAnimations (int resId) { attributes.WindowAnimations = resId; OnAttributesChanged (); }
		public void SetTitle (Java.Lang.ICharSequence title) => attributes.Title = title;

		readonly HashSet<WindowFeatures> features = new HashSet<WindowFeatures> ();
		public bool RequestFeature (WindowFeatures featureId)
		{
			if (decor != null && content?.ChildCount > 0)
				throw new Java.Lang.RuntimeException ("requestFeature() must be called before adding content");
			return features.Add (featureId);
		}
		public bool HasFeature (WindowFeatures feature) => features.Contains (feature);

		public Drawable BackgroundDrawable { get; private set; }
		public void SetBackgroundDrawable (Drawable drawable) => BackgroundDrawable = drawable;
		public void SetBackgroundDrawableResource (int resId) => BackgroundDrawable = Android.Host.Inflation.GetDrawable (Context, resId);
		public Color StatusBarColor { get; set; }
		public void SetStatusBarColor (Color color) => StatusBarColor = color;
		public Color NavigationBarColor { get; set; }
		public void SetNavigationBarColor (Color color) => NavigationBarColor = color;

		public IWindowManager WindowManager => Context?.GetSystemService (Context.WindowService) as IWindowManager;
		public LayoutInflater LayoutInflater => inflater ?? (inflater = LayoutInflater.From (Context));

		public View DecorView {
			get {
				EnsureDecor ();
				return decor;
			}
		}

		public View PeekDecorView () => decor;

		void EnsureDecor ()
		{
			if (decor != null)
				return;
			decor = new DecorFrame (Context);
			content = new FrameLayout (Context) { Id = Android.Host.Inflation.ContentId };
			decor.AddView (content, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			if (IsActive)
				decor.DispatchAttachedToWindow (this);
		}

		/// <summary>The content frame (android:id/content) that SetContentView fills.</summary>
		public ViewGroup ContentParent {
			get {
				EnsureDecor ();
				return content;
			}
		}

		public void SetContentView (int layoutResID)
		{
			EnsureDecor ();
			content.RemoveAllViews ();
			LayoutInflater.Inflate (layoutResID, content);
			Callback?.OnContentChanged ();
		}

		public void SetContentView (View view) => SetContentView (view, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

		public void SetContentView (View view, ViewGroup.LayoutParams @params)
		{
			EnsureDecor ();
			content.RemoveAllViews ();
			content.AddView (view, @params);
			Callback?.OnContentChanged ();
		}

		public void AddContentView (View view, ViewGroup.LayoutParams @params)
		{
			EnsureDecor ();
			content.AddView (view, @params);
			Callback?.OnContentChanged ();
		}

		public View FindViewById (int id) => DecorView.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);

		public View CurrentFocus => Focused;
		internal View Focused { get; set; }

		/// <summary>True between Attach () and Detach ().</summary>
		public bool IsActive { get; private set; }

		/// <summary>Called by the owner when the window is shown.</summary>
		public void Attach ()
		{
			if (IsActive)
				return;
			IsActive = true;
			EnsureDecor ();
			decor.DispatchAttachedToWindow (this);
			ScheduleTraversal ();
		}

		/// <summary>Called by the owner when the window goes away.</summary>
		public void Detach ()
		{
			if (!IsActive)
				return;
			IsActive = false;
			decor?.DispatchDetachedFromWindow ();
		}

		internal Android.OS.IBinder Token { get; } = new Android.OS.Binder ();
		internal ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver ();

		// A traversal is posted after attaching and after a layout request; it raises the global
		// layout of the window's ViewTreeObserver (requests made while raising it are not followed).
		internal void ScheduleTraversal ()
		{
			if (!IsActive || traversalScheduled || dispatching)
				return;
			traversalScheduled = true;
			Android.Host.Device.Post (PerformTraversal);
		}

		void PerformTraversal ()
		{
			traversalScheduled = false;
			if (!IsActive)
				return;
			dispatching = true;
			try {
				ViewTreeObserver.DispatchOnGlobalLayout ();
			} finally {
				dispatching = false;
			}
		}

		public interface ICallback : IJavaObject
		{
			void OnContentChanged ();
			void OnWindowAttributesChanged (WindowManagerLayoutParams attrs);
		}

		sealed class DecorFrame : FrameLayout
		{
			public DecorFrame (Context context) : base (context) { }
		}
	}
}
