// Stand-in for Mono.Android's Android.Views: views that keep their state.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum LayerType { None = 0, Software = 1, Hardware = 2 }
	public enum OverScrollMode { Always = 0, IfContentScrolls = 1, Never = 2 }
	public enum DescendantFocusability { BeforeDescendants = 131072, AfterDescendants = 262144, Blocks = 393216 }
	[Flags] public enum StatusBarVisibility { Visible = 0, Hidden = 1 }
	[Flags]
	public enum SystemUiFlags
	{
		Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256,
		LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192,
	}

	public interface IViewParent : IJavaObject
	{
		IViewParent Parent { get; }
		void RequestLayout ();
		bool IsLayoutRequested { get; }
		void RequestDisallowInterceptTouchEvent (bool disallowIntercept);
	}

	public interface IViewManager : IJavaObject
	{
		void AddView (View view, ViewGroup.LayoutParams @params);
		void UpdateViewLayout (View view, ViewGroup.LayoutParams @params);
		void RemoveView (View view);
	}

	[Register ("android/view/AbsSavedState", DoNotGenerateAcw = true)]
	public abstract class AbsSavedState : Java.Lang.Object, IParcelable
	{
		public static readonly AbsSavedState EmptyState = new EmptySavedState ();
		sealed class EmptySavedState : AbsSavedState { }
		AbsSavedState () { }
		/// <summary>
		/// This type accepts a null super state, and its Parcel constructor and WriteToParcel
		/// neither read nor write the super state. Android throws IllegalArgumentException on null
		/// and carries the super state through the parcel.
		/// </summary>
		protected AbsSavedState (IParcelable superState) { SuperState = superState == EmptyState ? null : superState; }
		protected AbsSavedState (Parcel source) { }
		protected AbsSavedState (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public IParcelable SuperState { get; }
		public virtual int DescribeContents () => 0;
		public virtual void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
	}

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;
		static Handler handler;

		public View (Context context) { Context = context; }
		public View (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public View (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		/// <summary>
		/// defStyleAttr and defStyleRes are ignored here, unlike Android, which also reads default
		/// attribute values from the theme style and the default style resource.
		/// </summary>
		public View (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
		{
			Context = context;
			if (attrs != null)
				Android.Host.Inflation.ApplyViewAttributes (this, attrs);
		}
		protected View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context Context { get; private set; }
		public Android.Content.Res.Resources Resources => Context?.Resources;
		public virtual int Id { get; set; } = NoId;
		public virtual Java.Lang.Object Tag { get; set; }
		readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object> ();
		public virtual void SetTag (int key, Java.Lang.Object tag) => keyedTags [key] = tag;
		public virtual Java.Lang.Object GetTag (int key) => keyedTags.TryGetValue (key, out var t) ? t : null;
		public virtual Java.Lang.ICharSequence ContentDescriptionFormatted { get; set; }
		public string ContentDescription { get => ContentDescriptionFormatted?.ToString (); set => ContentDescriptionFormatted = value == null ? null : new Java.Lang.String (value); }

		ViewStates visibility;
		public virtual ViewStates Visibility {
			get => visibility;
			set {
				if (visibility == value)
					return;
				visibility = value;
				OnVisibilityChanged (this, value);
				RequestLayout ();
			}
		}
		protected virtual void OnVisibilityChanged (View changedView, ViewStates visibility) { }
		/// <summary>
		/// Here a visible view with no parent counts as shown. In Android a view whose chain of
		/// parents does not reach a window is never shown.
		/// </summary>
		public bool IsShown {
			get {
				for (View v = this; v != null; v = v.Parent as View)
					if (v.Visibility != ViewStates.Visible)
						return false;
				return true;
			}
		}

		bool enabled = true;
		public virtual bool Enabled { get => enabled; set { enabled = value; RefreshDrawableState (); } }
		bool selected, activated, pressed;
		public virtual bool Selected { get => selected; set { selected = value; RefreshDrawableState (); } }
		public virtual bool Activated { get => activated; set { activated = value; RefreshDrawableState (); } }
		public virtual bool Pressed { get => pressed; set { pressed = value; RefreshDrawableState (); } }
		public virtual bool Clickable { get; set; }
		public virtual bool LongClickable { get; set; }
		public virtual bool Focusable { get; set; }
		public virtual bool FocusableInTouchMode { get; set; }
		public virtual float Alpha { get; set; } = 1f;
		public virtual float TranslationX { get; set; }
		public virtual float TranslationY { get; set; }
		public virtual float TranslationZ { get; set; }
		public virtual float ScaleX { get; set; } = 1f;
		public virtual float ScaleY { get; set; } = 1f;
		public virtual float Rotation { get; set; }
		public virtual float RotationX { get; set; }
		public virtual float RotationY { get; set; }
		public virtual float PivotX { get; set; }
		public virtual float PivotY { get; set; }
		public virtual float Elevation { get; set; }
		public virtual float X { get => Left + TranslationX; set => TranslationX = value - Left; }
		public virtual float Y { get => Top + TranslationY; set => TranslationY = value - Top; }
		public float GetX () => X;
		public float GetY () => Y;
		public void SetX (float x) => X = x;
		public void SetY (float y) => Y = y;
		public virtual bool KeepScreenOn { get; set; }
		public virtual StatusBarVisibility SystemUiVisibility { get; set; }
		public virtual OverScrollMode OverScrollMode { get; set; }
		public virtual bool HorizontalScrollBarEnabled { get; set; } = true;
		public virtual bool VerticalScrollBarEnabled { get; set; } = true;
		public virtual bool NestedScrollingEnabled { get; set; }
		public virtual bool HapticFeedbackEnabled { get; set; } = true;
		public virtual bool SoundEffectsEnabled { get; set; } = true;
		public virtual bool ClipToOutline { get; set; }
		public virtual bool DrawingCacheEnabled { get; set; }
		/// <summary>
		/// WillNotDraw is fixed at false and SetWillNotDraw does nothing, unlike Android, which
		/// stores the flag.
		/// </summary>
		public virtual bool WillNotDraw () => false;
		public virtual void SetWillNotDraw (bool willNotDraw) { }
		public virtual int MinimumHeight { get; set; }
		public virtual int MinimumWidth { get; set; }
		public virtual TouchDelegate TouchDelegate { get; set; }
		public virtual bool IsInEditMode => false;
		public LayerType LayerType { get; private set; }
		public virtual void SetLayerType (LayerType layerType, Paint paint) => LayerType = layerType;
		public virtual void SetFitsSystemWindows (bool fitSystemWindows) { }
		public virtual bool PerformHapticFeedback (FeedbackConstants feedbackConstant) => HapticFeedbackEnabled;

		// Layout parameters and geometry. Until a layout pass gives a view its frame, its size is worked
		// out from its layout parameters and its parent (a screen of 1080 x 1920 pixels at the root).
		ViewGroup.LayoutParams layoutParameters;
		public virtual ViewGroup.LayoutParams LayoutParameters {
			get => layoutParameters;
			set {
				layoutParameters = value;
				RequestLayout ();
			}
		}
		public IViewParent Parent { get; internal set; }
		public View RootView {
			get {
				var v = this;
				while (v.Parent is View p)
					v = p;
				return v;
			}
		}

		internal const int ScreenWidth = 1080, ScreenHeight = 1920, WrapSize = 96;
		int left, top, right, bottom, measuredWidth, measuredHeight;
		bool laidOut, measured;
		public int Left { get => laidOut ? left : 0; set { left = value; laidOut = true; } }
		public int Top { get => laidOut ? top : 0; set { top = value; laidOut = true; } }
		public int Right { get => laidOut ? right : Width; set { right = value; laidOut = true; } }
		public int Bottom { get => laidOut ? bottom : Height; set { bottom = value; laidOut = true; } }
		/// <summary>
		/// Before layout, Android reports 0 for Width and Height. Here they come from DefaultWidth
		/// and DefaultHeight, so a parentless view with no parameters reads 1080 wide.
		/// </summary>
		public int Width => laidOut ? right - left : DefaultWidth ();
		public int Height => laidOut ? bottom - top : DefaultHeight ();
		/// <summary>
		/// Before Measure, Android gives 0 here; this stub falls back to Width and Height. Once
		/// measured, the mask drops the state bits in the top byte, such as the 0x1000000 set by
		/// ResolveSizeAndState.
		/// </summary>
		public int MeasuredWidth => measured ? measuredWidth & 0xFFFFFF : Width;
		public int MeasuredHeight => measured ? measuredHeight & 0xFFFFFF : Height;
		public int MeasuredWidthAndState => measured ? measuredWidth : Width;
		public int MeasuredHeightAndState => measured ? measuredHeight : Height;
		public bool IsLaidOut => laidOut;
		public bool IsLayoutRequested { get; private set; }

		internal int DefaultWidth ()
		{
			var w = layoutParameters?.Width ?? ViewGroup.LayoutParams.MatchParent;
			if (w >= 0)
				return w;
			return Parent is View p ? Math.Max (0, p.Width - p.PaddingLeft - p.PaddingRight) : ScreenWidth;
		}

		internal int DefaultHeight ()
		{
			var h = layoutParameters?.Height ?? (Parent == null && this is ViewGroup ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent);
			if (h >= 0)
				return h;
			if (h == ViewGroup.LayoutParams.MatchParent)
				return Parent is View p ? Math.Max (0, p.Height - p.PaddingTop - p.PaddingBottom) : ScreenHeight;
			return WrapContentHeight ();
		}

		internal virtual int WrapContentHeight () => Math.Max (MinimumHeight, WrapSize + PaddingTop + PaddingBottom);

		/// <summary>
		/// Android's measure throws IllegalStateException when OnMeasure does not call
		/// SetMeasuredDimension; this one only forwards to OnMeasure.
		/// </summary>
		public void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);

		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			// Android's default OnMeasure starts from SuggestedMinimumWidth and
			// SuggestedMinimumHeight. This one starts from the current Width and Height, so under
			// an Unspecified spec a view keeps its derived size rather than its minimum.
			SetMeasuredDimension (GetDefaultSize (Width, widthMeasureSpec), GetDefaultSize (Height, heightMeasureSpec));
		}

		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight)
		{
			this.measuredWidth = measuredWidth;
			this.measuredHeight = measuredHeight;
			measured = true;
		}

		public static int GetDefaultSize (int size, int measureSpec)
		{
			switch (MeasureSpec.GetMode (measureSpec)) {
			case MeasureSpecMode.AtMost:
			case MeasureSpecMode.Exactly:
				return MeasureSpec.GetSize (measureSpec);
			default:
				return size;
			}
		}

		public static int ResolveSize (int size, int measureSpec) => ResolveSizeAndState (size, measureSpec, 0) & 0xFFFFFF;

		/// <summary>
		/// childMeasuredState is ignored here, unlike Android, which ORs its state bits into the
		/// result. Example: AtMost 100 with size 150 gives 100 | 0x1000000.
		/// </summary>
		public static int ResolveSizeAndState (int size, int measureSpec, int childMeasuredState)
		{
			var specSize = MeasureSpec.GetSize (measureSpec);
			switch (MeasureSpec.GetMode (measureSpec)) {
			case MeasureSpecMode.AtMost:
				return specSize < size ? specSize | 0x1000000 : size;
			case MeasureSpecMode.Exactly:
				return specSize;
			default:
				return size;
			}
		}

		protected virtual int SuggestedMinimumWidth => MinimumWidth;
		protected virtual int SuggestedMinimumHeight => MinimumHeight;

		/// <summary>
		/// OnSizeChanged is never called here, unlike Android, which calls it whenever layout
		/// changes the width or height.
		/// </summary>
		public void Layout (int l, int t, int r, int b)
		{
			int oldL = Left, oldT = Top, oldR = Right, oldB = Bottom;
			var changed = !laidOut || l != left || t != top || r != right || b != bottom;
			left = l; top = t; right = r; bottom = b;
			laidOut = true;
			IsLayoutRequested = false;
			OnLayout (changed, l, t, r, b);
			if (changed)
				LayoutChange?.Invoke (this, new LayoutChangeEventArgs (l, t, r, b, oldL, oldT, oldR, oldB));
		}

		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }

		public virtual void OffsetLeftAndRight (int offset) { left += offset; right += offset; laidOut = true; }
		public virtual void OffsetTopAndBottom (int offset) { top += offset; bottom += offset; laidOut = true; }

		public virtual void RequestLayout ()
		{
			IsLayoutRequested = true;
			AttachedWindow?.ScheduleTraversal ();
		}

		public virtual void ForceLayout () => IsLayoutRequested = true;
		public virtual void BringToFront () => (Parent as ViewGroup)?.BringChildToFront (this);
		public virtual void Invalidate () { }
		public virtual void Invalidate (Rect dirty) { }
		public virtual void PostInvalidate () { }
		public virtual void PostInvalidateOnAnimation () { }
		public virtual void RefreshDrawableState () => DrawableStateChanged ();
		protected virtual void DrawableStateChanged () { }

		public int [] GetDrawableState ()
		{
			var state = new List<int> ();
			if (Enabled) state.Add (Android.Host.Inflation.StateEnabled);
			if (IsFocused) state.Add (Android.Host.Inflation.StateFocused);
			if (Selected) state.Add (Android.Host.Inflation.StateSelected);
			if (Pressed) state.Add (Android.Host.Inflation.StatePressed);
			if (Activated) state.Add (Android.Host.Inflation.StateActivated);
			return state.ToArray ();
		}

		public virtual void Draw (Canvas canvas) => OnDraw (canvas);
		protected virtual void OnDraw (Canvas canvas) { }
		protected virtual void DispatchDraw (Canvas canvas) { }

		public virtual void GetHitRect (Rect outRect) => outRect.Set (Left, Top, Right, Bottom);
		public virtual void GetDrawingRect (Rect outRect) => outRect.Set (ScrollX, ScrollY, ScrollX + Width, ScrollY + Height);
		/// <summary>
		/// This is always the full 1080 by 1920 screen. Android leaves out the areas covered by
		/// system bars and the keyboard.
		/// </summary>
		public virtual void GetWindowVisibleDisplayFrame (Rect outRect) => outRect.Set (0, 0, ScreenWidth, ScreenHeight);

		/// <summary>
		/// Only Left, Top, translation and parents' scroll are summed; scale, rotation and pivot
		/// are ignored. Android maps the point through each view's transform matrix.
		/// </summary>
		public void GetLocationInWindow (int [] location)
		{
			float x = 0, y = 0;
			for (var v = this; v != null; v = v.Parent as View) {
				x += v.Left + v.TranslationX;
				y += v.Top + v.TranslationY;
				if (v.Parent is View p) {
					x -= p.ScrollX;
					y -= p.ScrollY;
				}
			}
			location [0] = (int) x;
			location [1] = (int) y;
		}

		/// <summary>
		/// This gives the same result as the window location, unlike Android, which also adds the
		/// window's own position on the screen.
		/// </summary>
		public void GetLocationOnScreen (int [] location) => GetLocationInWindow (location);

		// Padding
		public virtual int PaddingLeft { get; private set; }
		public virtual int PaddingTop { get; private set; }
		public virtual int PaddingRight { get; private set; }
		public virtual int PaddingBottom { get; private set; }
		/// <summary>
		/// Start and end always map to left and right here, unlike Android, which swaps them for a
		/// right-to-left layout direction.
		/// </summary>
		public virtual int PaddingStart => PaddingLeft;
		public virtual int PaddingEnd => PaddingRight;
		public virtual void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
			RequestLayout ();
		}
		public virtual void SetPaddingRelative (int start, int top, int end, int bottom) => SetPadding (start, top, end, bottom);

		// Scrolling
		public int ScrollX { get; set; }
		public int ScrollY { get; set; }
		public virtual void ScrollTo (int x, int y)
		{
			if (x == ScrollX && y == ScrollY)
				return;
			int oldX = ScrollX, oldY = ScrollY;
			ScrollX = x;
			ScrollY = y;
			OnScrollChanged (x, y, oldX, oldY);
		}
		public virtual void ScrollBy (int x, int y) => ScrollTo (ScrollX + x, ScrollY + y);
		protected virtual void OnScrollChanged (int l, int t, int oldl, int oldt) { }
		public virtual bool CanScrollVertically (int direction) => false;
		public virtual bool CanScrollHorizontally (int direction) => false;

		// Background
		Drawable background;
		public virtual Drawable Background { get => background; set => background = value; }
		public virtual void SetBackgroundDrawable (Drawable d) => Background = d;
		public virtual void SetBackgroundColor (Color color) => Background = new ColorDrawable (color);
		public virtual void SetBackgroundResource (int resid) => Background = resid == 0 ? null : Android.Host.Inflation.GetDrawable (Context, resid);

		// Animation
		public Android.Views.Animations.Animation Animation { get; set; }
		public virtual void StartAnimation (Android.Views.Animations.Animation animation)
		{
			Animation = animation;
			animation?.RunOn (this);
		}
		public virtual void ClearAnimation ()
		{
			Animation?.Cancel ();
			Animation = null;
		}
		ViewPropertyAnimator animator;
		public virtual ViewPropertyAnimator Animate () => animator ?? (animator = new ViewPropertyAnimator (this));

		// Posting to the main thread
		public Handler Handler => handler ?? (handler = new Handler (Looper.MainLooper));
		public virtual bool Post (Action action) { Handler.Post (action); return true; }
		public virtual bool Post (Java.Lang.IRunnable action) { Handler.Post (action); return true; }
		public virtual bool PostDelayed (Action action, long delayMillis) { Handler.PostDelayed (action, delayMillis); return true; }
		public virtual bool PostDelayed (Java.Lang.IRunnable action, long delayMillis) { Handler.PostDelayed (action, delayMillis); return true; }
		public virtual bool RemoveCallbacks (Action action) { Handler.RemoveCallbacks (action); return true; }
		public virtual bool RemoveCallbacks (Java.Lang.IRunnable action) { Handler.RemoveCallbacks (action); return true; }
		public virtual void PostOnAnimation (Action action) => Post (action);
		public virtual void PostOnAnimation (Java.Lang.IRunnable action) => Post (action);

		// Finding views
		public View FindViewById (int id) => id == NoId ? null : FindViewTraversal (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);
		internal virtual View FindViewTraversal (int id) => Id == id ? this : null;
		public View FindViewWithTag (Java.Lang.Object tag) => FindViewWithTagTraversal (tag);
		internal virtual View FindViewWithTagTraversal (Java.Lang.Object tag) => tag != null && tag.Equals (Tag) ? this : null;

		public static View Inflate (Context context, int resource, ViewGroup root) => LayoutInflater.From (context).Inflate (resource, root);

		// Window attachment
		internal Window AttachedWindow { get; private set; }
		public bool IsAttachedToWindow => AttachedWindow != null;
		public virtual Android.OS.IBinder WindowToken => AttachedWindow?.Token;
		public virtual Android.OS.IBinder ApplicationWindowToken => AttachedWindow?.Token;
		ViewTreeObserver floatingObserver;
		public ViewTreeObserver ViewTreeObserver => AttachedWindow?.ViewTreeObserver ?? (floatingObserver ?? (floatingObserver = new ViewTreeObserver ()));

		internal virtual void DispatchAttachedToWindow (Window window)
		{
			AttachedWindow = window;
			if (floatingObserver != null) {
				window.ViewTreeObserver.Merge (floatingObserver);
				floatingObserver = null;
			}
			OnAttachedToWindow ();
			ViewAttachedToWindow?.Invoke (this, new ViewAttachedToWindowEventArgs (this));
		}

		internal virtual void DispatchDetachedFromWindow ()
		{
			if (IsFocused)
				AttachedWindow.Focused = null;
			OnDetachedFromWindow ();
			ViewDetachedFromWindow?.Invoke (this, new ViewDetachedFromWindowEventArgs (this));
			AttachedWindow = null;
		}

		protected virtual void OnAttachedToWindow () { }
		protected virtual void OnDetachedFromWindow () { }
		protected virtual void OnFinishInflate () { }
		internal void FinishInflate () => OnFinishInflate ();

		// Focus: each window (or detached tree) has one focused view.
		bool focused;
		public virtual bool IsFocused => focused;
		public virtual bool HasFocus => focused;
		public virtual IOnFocusChangeListener OnFocusChangeListener { get; set; }
		public bool RequestFocus () => RequestFocus (FocusSearchDirection.Down);
		/// <summary>
		/// Enabled and an ancestor's DescendantFocusability.Blocks are not checked here. In Android
		/// either one keeps the view from taking focus.
		/// </summary>
		public virtual bool RequestFocus (FocusSearchDirection direction)
		{
			if (Visibility != ViewStates.Visible || !(Focusable || FocusableInTouchMode))
				return false;
			if (focused)
				return true;
			var window = AttachedWindow;
			var old = window?.Focused;
			old?.ChangeFocus (false);
			if (window != null)
				window.Focused = this;
			ChangeFocus (true);
			return true;
		}
		public virtual void ClearFocus ()
		{
			if (!focused)
				return;
			if (AttachedWindow != null && AttachedWindow.Focused == this)
				AttachedWindow.Focused = null;
			ChangeFocus (false);
		}
		internal void ChangeFocus (bool gained)
		{
			focused = gained;
			OnFocusChanged (gained, FocusSearchDirection.Down, null);
			RefreshDrawableState ();
		}
		protected virtual void OnFocusChanged (bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
		{
			FocusChange?.Invoke (this, new FocusChangeEventArgs (gainFocus));
			OnFocusChangeListener?.OnFocusChange (this, gainFocus);
		}
		public View FindFocus () => focused ? this : FindFocusTraversal ();
		internal virtual View FindFocusTraversal () => null;

		// Clicks, touches and keys. Adding to an event replaces a listener set before, and setting a
		// listener replaces the event handlers, as Xamarin's event implementors do.
		IOnClickListener clickListener;
		EventHandler click;
		public event EventHandler Click {
			add { clickListener = null; click += value; Clickable = true; }
			remove { click -= value; }
		}
		public virtual void SetOnClickListener (IOnClickListener l)
		{
			click = null;
			clickListener = l;
			if (l != null)
				Clickable = true;
		}
		public bool HasOnClickListeners => click != null || clickListener != null;
		public virtual bool PerformClick ()
		{
			if (click == null && clickListener == null)
				return false;
			click?.Invoke (this, EventArgs.Empty);
			clickListener?.OnClick (this);
			return true;
		}
		public virtual bool CallOnClick () => PerformClick ();

		IOnLongClickListener longClickListener;
		EventHandler<LongClickEventArgs> longClick;
		public event EventHandler<LongClickEventArgs> LongClick {
			add { longClickListener = null; longClick += value; LongClickable = true; }
			remove { longClick -= value; }
		}
		public virtual void SetOnLongClickListener (IOnLongClickListener l)
		{
			longClick = null;
			longClickListener = l;
			if (l != null)
				LongClickable = true;
		}
		public virtual bool PerformLongClick ()
		{
			var handled = false;
			if (longClick != null) {
				var e = new LongClickEventArgs (true);
				longClick (this, e);
				handled = e.Handled;
			}
			if (longClickListener != null)
				handled |= longClickListener.OnLongClick (this);
			return handled;
		}

		IOnTouchListener touchListener;
		EventHandler<TouchEventArgs> touch;
		public event EventHandler<TouchEventArgs> Touch {
			add { touchListener = null; touch += value; }
			remove { touch -= value; }
		}
		public virtual void SetOnTouchListener (IOnTouchListener l)
		{
			touch = null;
			touchListener = l;
		}

		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			if (Enabled) {
				if (touch != null) {
					var args = new TouchEventArgs (true, e);
					touch (this, args);
					if (args.Handled)
						return true;
				}
				if (touchListener != null && touchListener.OnTouch (this, e))
					return true;
			}
			return OnTouchEvent (e);
		}

		public virtual bool OnTouchEvent (MotionEvent e)
		{
			var clickable = Clickable || LongClickable;
			if (!Enabled)
				return clickable;
			if (TouchDelegate != null && TouchDelegate.OnTouchEvent (e))
				return true;
			if (!clickable)
				return false;
			// Only press and release are handled. Moving outside the view never clears Pressed,
			// and holding never triggers PerformLongClick; Android does both.
			switch (e.ActionMasked) {
			case MotionEventActions.Down:
				Pressed = true;
				break;
			case MotionEventActions.Up:
				if (Pressed) {
					Pressed = false;
					PerformClick ();
				}
				break;
			case MotionEventActions.Cancel:
				Pressed = false;
				break;
			}
			return true;
		}

		public virtual bool OnGenericMotionEvent (MotionEvent e) => false;

		IOnKeyListener keyListener;
		EventHandler<KeyEventArgs> keyPress;
		public event EventHandler<KeyEventArgs> KeyPress {
			add { keyListener = null; keyPress += value; }
			remove { keyPress -= value; }
		}
		public virtual void SetOnKeyListener (IOnKeyListener l)
		{
			keyPress = null;
			keyListener = l;
		}
		public virtual bool DispatchKeyEvent (KeyEvent e)
		{
			if (keyPress != null) {
				var args = new KeyEventArgs (true, e.KeyCode, e);
				keyPress (this, args);
				if (args.Handled)
					return true;
			}
			if (keyListener != null && keyListener.OnKey (this, e.KeyCode, e))
				return true;
			// Every action other than Down goes to OnKeyUp here, including Multiple, which Android
			// sends to OnKeyMultiple. Android also skips the OnKeyListener while the view is
			// disabled.
			return e.Action == KeyEventActions.Down ? OnKeyDown (e.KeyCode, e) : OnKeyUp (e.KeyCode, e);
		}
		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyUp (Keycode keyCode, KeyEvent e) => false;

		public event EventHandler<LayoutChangeEventArgs> LayoutChange;
		public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
		public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;
		public event EventHandler<FocusChangeEventArgs> FocusChange;

		// Saved state
		protected virtual IParcelable OnSaveInstanceState () => AbsSavedState.EmptyState;
		protected virtual void OnRestoreInstanceState (IParcelable state) { }
		public bool SaveEnabled { get; set; } = true;

		protected virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnWindowFocusChanged (bool hasWindowFocus) { }
		public virtual bool PerformAccessibilityAction (int action, Bundle arguments) => false;

		public interface IOnClickListener : IJavaObject
		{
			void OnClick (View v);
		}

		public interface IOnLongClickListener : IJavaObject
		{
			bool OnLongClick (View v);
		}

		public interface IOnTouchListener : IJavaObject
		{
			bool OnTouch (View v, MotionEvent e);
		}

		public interface IOnFocusChangeListener : IJavaObject
		{
			void OnFocusChange (View v, bool hasFocus);
		}

		public interface IOnKeyListener : IJavaObject
		{
			bool OnKey (View v, Keycode keyCode, KeyEvent e);
		}

		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs (bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs (bool hasFocus) { HasFocus = hasFocus; }
			public bool HasFocus { get; }
		}

		public class KeyEventArgs : EventArgs
		{
			public KeyEventArgs (bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
			public bool Handled { get; set; }
			public Keycode KeyCode { get; }
			public KeyEvent Event { get; }
		}

		public class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs (int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
			{
				Left = left; Top = top; Right = right; Bottom = bottom;
				OldLeft = oldLeft; OldTop = oldTop; OldRight = oldRight; OldBottom = oldBottom;
			}
			public int Left { get; }
			public int Top { get; }
			public int Right { get; }
			public int Bottom { get; }
			public int OldLeft { get; }
			public int OldTop { get; }
			public int OldRight { get; }
			public int OldBottom { get; }
		}

		public class ViewAttachedToWindowEventArgs : EventArgs
		{
			public ViewAttachedToWindowEventArgs (View attachedView) { AttachedView = attachedView; }
			public View AttachedView { get; }
		}

		public class ViewDetachedFromWindowEventArgs : EventArgs
		{
			public ViewDetachedFromWindowEventArgs (View detachedView) { DetachedView = detachedView; }
			public View DetachedView { get; }
		}

		[Register ("android/view/View$BaseSavedState", DoNotGenerateAcw = true)]
		public class BaseSavedState : AbsSavedState
		{
			public BaseSavedState (IParcelable superState) : base (superState) { }
			public BaseSavedState (Parcel source) : base (source) { }
			protected BaseSavedState (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}

		public static class MeasureSpec
		{
			const int ModeShift = 30;
			const int ModeMask = 3 << ModeShift;
			public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int) mode & ModeMask);
			public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode) (measureSpec & ModeMask);
			public static int GetSize (int measureSpec) => measureSpec & ~ModeMask;
			public static string ToString (int measureSpec) => GetMode (measureSpec) + " " + GetSize (measureSpec);
		}
	}

	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }
	public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }
	public enum FeedbackConstants { LongPress = 0, VirtualKey = 1, KeyboardTap = 3 }

	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract class ViewGroup : View, IViewParent, IViewManager
	{
		readonly List<View> children = new List<View> ();

		protected ViewGroup (Context context) : base (context) { }
		protected ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected ViewGroup (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		public int IndexOfChild (View child) => children.IndexOf (child);
		public virtual View FocusedChild {
			get {
				foreach (var c in children)
					if (c.FindFocus () != null)
						return c;
				return null;
			}
		}

		public virtual void AddView (View child) => AddView (child, -1);
		public virtual void AddView (View child, int index)
		{
			var p = child.LayoutParameters;
			if (p == null)
				p = GenerateDefaultLayoutParams ();
			AddView (child, index, p);
		}
		public virtual void AddView (View child, int width, int height)
		{
			var p = GenerateDefaultLayoutParams ();
			p.Width = width;
			p.Height = height;
			AddView (child, -1, p);
		}
		public virtual void AddView (View child, LayoutParams @params) => AddView (child, -1, @params);
		public virtual void AddView (View child, int index, LayoutParams @params)
		{
			RequestLayout ();
			AddViewInner (child, index, @params);
		}

		protected bool AddViewInLayout (View child, int index, LayoutParams @params)
		{
			AddViewInner (child, index, @params);
			return true;
		}

		void AddViewInner (View child, int index, LayoutParams @params)
		{
			if (child == null)
				throw new Java.Lang.IllegalArgumentException ("Cannot add a null child view to a ViewGroup");
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			if (!CheckLayoutParams (@params))
				@params = GenerateLayoutParams (@params);
			child.SetLayoutParametersQuietly (@params);
			// An index past the end appends here, unlike Android, which throws
			// IndexOutOfBoundsException.
			if (index < 0 || index > children.Count)
				children.Add (child);
			else
				children.Insert (index, child);
			child.Parent = this;
			if (AttachedWindow != null)
				child.DispatchAttachedToWindow (AttachedWindow);
			OnViewAdded (child);
		}

		public virtual void RemoveView (View view)
		{
			var index = children.IndexOf (view);
			if (index >= 0) {
				RequestLayout ();
				RemoveViewInternal (index);
			}
		}
		public virtual void RemoveViewInLayout (View view)
		{
			var index = children.IndexOf (view);
			if (index >= 0)
				RemoveViewInternal (index);
		}
		public virtual void RemoveViewAt (int index)
		{
			RequestLayout ();
			RemoveViewInternal (index);
		}
		public virtual void RemoveViews (int start, int count)
		{
			RequestLayout ();
			for (var i = start + count - 1; i >= start; i--)
				RemoveViewInternal (i);
		}
		public virtual void RemoveViewsInLayout (int start, int count)
		{
			for (var i = start + count - 1; i >= start; i--)
				RemoveViewInternal (i);
		}
		public virtual void RemoveAllViews ()
		{
			RequestLayout ();
			RemoveAllViewsInLayout ();
		}
		public virtual void RemoveAllViewsInLayout ()
		{
			for (var i = children.Count - 1; i >= 0; i--)
				RemoveViewInternal (i);
		}

		void RemoveViewInternal (int index)
		{
			var view = children [index];
			if (view.AttachedWindow != null)
				view.DispatchDetachedFromWindow ();
			children.RemoveAt (index);
			view.Parent = null;
			OnViewRemoved (view);
		}

		public virtual void UpdateViewLayout (View view, LayoutParams @params)
		{
			view.LayoutParameters = @params;
		}
		public virtual void BringChildToFront (View child)
		{
			if (children.Remove (child)) {
				children.Add (child);
				RequestLayout ();
			}
		}

		// Detaching keeps the child out of the list without the window callbacks (a recycler's scrap).
		internal void DetachViewQuietly (View child)
		{
			if (children.Remove (child))
				child.Parent = null;
		}
		internal void AttachViewQuietly (View child, int index)
		{
			if (index < 0 || index > children.Count)
				children.Add (child);
			else
				children.Insert (index, child);
			child.Parent = this;
			if (AttachedWindow != null && child.AttachedWindow == null)
				child.DispatchAttachedToWindow (AttachedWindow);
		}

		public virtual void OnViewAdded (View child) { }
		public virtual void OnViewRemoved (View child) { }

		protected virtual bool CheckLayoutParams (LayoutParams p) => p != null;
		public virtual LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected virtual LayoutParams GenerateLayoutParams (LayoutParams p) => p;
		protected virtual LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
		internal LayoutParams GenerateLayoutParamsFrom (LayoutParams p) => GenerateLayoutParams (p);
		internal bool CheckLayoutParamsOf (LayoutParams p) => CheckLayoutParams (p);

		internal override View FindViewTraversal (int id)
		{
			if (Id == id)
				return this;
			foreach (var c in children.ToArray ()) {
				var v = c.FindViewTraversal (id);
				if (v != null)
					return v;
			}
			return null;
		}

		internal override View FindViewWithTagTraversal (Java.Lang.Object tag)
		{
			var self = base.FindViewWithTagTraversal (tag);
			if (self != null)
				return self;
			foreach (var c in children.ToArray ()) {
				var v = c.FindViewWithTagTraversal (tag);
				if (v != null)
					return v;
			}
			return null;
		}

		internal override View FindFocusTraversal ()
		{
			foreach (var c in children) {
				var v = c.FindFocus ();
				if (v != null)
					return v;
			}
			return null;
		}

		public override bool HasFocus => base.HasFocus || FindFocusTraversal () != null;

		internal override void DispatchAttachedToWindow (Window window)
		{
			base.DispatchAttachedToWindow (window);
			foreach (var c in children.ToArray ())
				if (c.AttachedWindow == null)
					c.DispatchAttachedToWindow (window);
		}

		internal override void DispatchDetachedFromWindow ()
		{
			foreach (var c in children.ToArray ())
				if (c.AttachedWindow != null)
					c.DispatchDetachedFromWindow ();
			base.DispatchDetachedFromWindow ();
		}

		internal override int WrapContentHeight ()
		{
			var h = 0;
			foreach (var c in children)
				if (c.Visibility != ViewStates.Gone)
					h = Math.Max (h, HeightInWrap (c) + MarginsHeight (c));
			return Math.Max (MinimumHeight, h + PaddingTop + PaddingBottom);
		}

		internal static int MarginsHeight (View c) => c.LayoutParameters is MarginLayoutParams m ? m.TopMargin + m.BottomMargin : 0;

		// A child filling a parent that wraps its content counts with its own content (as Android measures it first).
		internal static int HeightInWrap (View c) => !c.IsLaidOut && c.LayoutParameters?.Height == LayoutParams.MatchParent ? c.WrapContentHeight () : c.Height;

		// Measuring and laying out children; layouts that place their children override OnLayout.
		protected abstract override void OnLayout (bool changed, int l, int t, int r, int b);

		protected virtual void MeasureChildren (int widthMeasureSpec, int heightMeasureSpec)
		{
			foreach (var c in children.ToArray ())
				if (c.Visibility != ViewStates.Gone)
					MeasureChild (c, widthMeasureSpec, heightMeasureSpec);
		}

		protected virtual void MeasureChild (View child, int parentWidthMeasureSpec, int parentHeightMeasureSpec)
		{
			var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams ();
			child.Measure (GetChildMeasureSpec (parentWidthMeasureSpec, PaddingLeft + PaddingRight, lp.Width),
				GetChildMeasureSpec (parentHeightMeasureSpec, PaddingTop + PaddingBottom, lp.Height));
		}

		protected virtual void MeasureChildWithMargins (View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
		{
			var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams ();
			var m = lp as MarginLayoutParams;
			child.Measure (GetChildMeasureSpec (parentWidthMeasureSpec, PaddingLeft + PaddingRight + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0) + widthUsed, lp.Width),
				GetChildMeasureSpec (parentHeightMeasureSpec, PaddingTop + PaddingBottom + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0) + heightUsed, lp.Height));
		}

		public static int GetChildMeasureSpec (int spec, int padding, int childDimension)
		{
			var specMode = MeasureSpec.GetMode (spec);
			var size = Math.Max (0, MeasureSpec.GetSize (spec) - padding);
			if (childDimension >= 0)
				return MeasureSpec.MakeMeasureSpec (childDimension, MeasureSpecMode.Exactly);
			if (childDimension == LayoutParams.MatchParent)
				return MeasureSpec.MakeMeasureSpec (size, specMode == MeasureSpecMode.Unspecified ? MeasureSpecMode.Unspecified : specMode);
			return MeasureSpec.MakeMeasureSpec (size, specMode == MeasureSpecMode.Unspecified ? MeasureSpecMode.Unspecified : MeasureSpecMode.AtMost);
		}

		// Touches go to the topmost child under the point unless this group intercepts them.
		public virtual bool OnInterceptTouchEvent (MotionEvent ev) => false;
		bool disallowIntercept;
		public virtual void RequestDisallowInterceptTouchEvent (bool disallowIntercept)
		{
			this.disallowIntercept = disallowIntercept;
			(Parent as ViewGroup)?.RequestDisallowInterceptTouchEvent (disallowIntercept);
		}

		/// <summary>
		/// Each event is hit-tested anew against child bounds, without translation or scale.
		/// Android keeps the child that took Down as the target for the rest of the gesture and
		/// sends it Cancel when this group intercepts later.
		/// </summary>
		public override bool DispatchTouchEvent (MotionEvent ev)
		{
			if (disallowIntercept || !OnInterceptTouchEvent (ev)) {
				for (var i = children.Count - 1; i >= 0; i--) {
					var c = children [i];
					if (c.Visibility != ViewStates.Visible)
						continue;
					float x = ev.GetX () + ScrollX - c.Left, y = ev.GetY () + ScrollY - c.Top;
					if (x < 0 || y < 0 || x >= c.Width || y >= c.Height)
						continue;
					var local = MotionEvent.Obtain (ev);
					local.SetLocation (x, y);
					if (c.DispatchTouchEvent (local))
						return true;
				}
			}
			if (ev.ActionMasked == MotionEventActions.Up || ev.ActionMasked == MotionEventActions.Cancel)
				disallowIntercept = false;
			return base.DispatchTouchEvent (ev);
		}

		public override bool DispatchKeyEvent (KeyEvent e)
		{
			var focused = FocusedChild;
			if (focused != null && focused.DispatchKeyEvent (e))
				return true;
			return base.DispatchKeyEvent (e);
		}

		public virtual bool MotionEventSplittingEnabled { get; set; } = true;
		public virtual bool ClipChildren { get; set; } = true;
		public virtual bool ClipToPadding { get; set; } = true;
		public virtual void SetClipChildren (bool clipChildren) => ClipChildren = clipChildren;
		public virtual void SetClipToPadding (bool clipToPadding) => ClipToPadding = clipToPadding;
		public virtual void SetAddStatesFromChildren (bool addsStates) { }
		public virtual DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;
		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public LayoutParams (LayoutParams source) { Width = source.Width; Height = source.Height; }
			public LayoutParams (Context c, IAttributeSet attrs)
			{
				Width = Android.Host.Inflation.ReadLayoutSize (c, attrs, "layout_width");
				Height = Android.Host.Inflation.ReadLayoutSize (c, attrs, "layout_height");
			}
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public int Width { get; set; }
			public int Height { get; set; }
		}

		[Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			public MarginLayoutParams (LayoutParams source) : base (source)
			{
				if (source is MarginLayoutParams m)
					SetMargins (m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
			}
			public MarginLayoutParams (MarginLayoutParams source) : this ((LayoutParams) source) { }
			public MarginLayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				var all = Android.Host.Inflation.ReadDimension (c, attrs, "layout_margin", 0);
				// Here a side-specific margin wins over layout_margin, and left or right wins over
				// start or end. In Android, layout_margin, when given, overrides every
				// side-specific margin attribute.
				LeftMargin = Android.Host.Inflation.ReadDimension (c, attrs, "layout_marginLeft", Android.Host.Inflation.ReadDimension (c, attrs, "layout_marginStart", all));
				TopMargin = Android.Host.Inflation.ReadDimension (c, attrs, "layout_marginTop", all);
				RightMargin = Android.Host.Inflation.ReadDimension (c, attrs, "layout_marginRight", Android.Host.Inflation.ReadDimension (c, attrs, "layout_marginEnd", all));
				BottomMargin = Android.Host.Inflation.ReadDimension (c, attrs, "layout_marginBottom", all);
			}
			protected MarginLayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			/// <summary>
			/// MarginStart and MarginEnd are aliases of LeftMargin and RightMargin here. Android
			/// stores them apart and resolves them by layout direction.
			/// </summary>
			public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
			public int MarginEnd { get => RightMargin; set => RightMargin = value; }
			public virtual void SetMargins (int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}

	partial class View
	{
		internal void SetLayoutParametersQuietly (ViewGroup.LayoutParams p) => layoutParameters = p;
	}
}
