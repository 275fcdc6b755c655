// Stand-in for Mono.Android's Android.Views input: motion and key events, the gesture detector and the
// touch delegate.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	[Flags]
	public enum MotionEventActions
	{
		Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, HoverMove = 7,
		Scroll = 8, HoverEnter = 9, HoverExit = 10, Mask = 255, PointerIndexMask = 65280, PointerIndexShift = 8,
	}

	[Flags]
	public enum MetaKeyStates { None = 0, ShiftOn = 1, AltOn = 2, CtrlOn = 4096 }

	[Register ("android/view/InputEvent", DoNotGenerateAcw = true)]
	public abstract class InputEvent : Java.Lang.Object
	{
		protected InputEvent () { }
		protected InputEvent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract long EventTime { get; }
	}

	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed class MotionEvent : InputEvent
	{
		float x, y, rawX, rawY;

		MotionEvent () { }
		MotionEvent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
			=> new MotionEvent { DownTime = downTime, eventTime = eventTime, Action = action, x = x, y = y, rawX = x, rawY = y, MetaState = metaState };

		public static MotionEvent Obtain (long downTime, long eventTime, int action, float x, float y, int metaState)
			=> Obtain (downTime, eventTime, (MotionEventActions) action, x, y, (MetaKeyStates) metaState);

		public static MotionEvent Obtain (MotionEvent other)
			=> new MotionEvent { DownTime = other.DownTime, eventTime = other.eventTime, Action = other.Action, x = other.x, y = other.y, rawX = other.rawX, rawY = other.rawY, MetaState = other.MetaState };

		public static MotionEvent ObtainNoHistory (MotionEvent other) => Obtain (other);

		long eventTime;
		public override long EventTime => eventTime;
		public long DownTime { get; private set; }
		public MotionEventActions Action { get; set; }
		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
		public int ActionIndex => ((int) Action & (int) MotionEventActions.PointerIndexMask) >> (int) MotionEventActions.PointerIndexShift;
		public MetaKeyStates MetaState { get; private set; }
		/// <summary>
		/// These are fixed in this stub: one pointer with id 0, no history and full pressure, and
		/// GetX (int) ignores its index; Android reads all of these from the event.
		/// </summary>
		public int PointerCount => 1;
		public int GetPointerId (int pointerIndex) => 0;
		public int FindPointerIndex (int pointerId) => pointerId == 0 ? 0 : -1;
		public float X => x;
		public float Y => y;
		public float GetX () => x;
		public float GetY () => y;
		public float GetX (int pointerIndex) => x;
		public float GetY (int pointerIndex) => y;
		public float RawX => rawX;
		public float RawY => rawY;
		public int HistorySize => 0;
		public float Pressure => 1f;
		public void SetLocation (float x, float y) { this.x = x; this.y = y; }
		public void OffsetLocation (float deltaX, float deltaY) { x += deltaX; y += deltaY; }
		public void Transform (Matrix matrix)
		{
			var pts = new [] { x, y };
			matrix.MapPoints (pts);
			x = pts [0];
			y = pts [1];
		}
		/// <summary>
		/// This is empty here; Android returns the event to a pool, after which it must not be
		/// used.
		/// </summary>
		public void Recycle () { }
		public override string ToString () => $"MotionEvent {{ action={Action}, x={x}, y={y} }}";
	}

	public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

	public enum Keycode
	{
		Unknown = 0, SoftLeft = 1, SoftRight = 2, Home = 3, Back = 4, Call = 5, Endcall = 6,
		Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
		Star = 17, Pound = 18, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, DpadCenter = 23,
		VolumeUp = 24, VolumeDown = 25, Power = 26, Camera = 27, Clear = 28,
		A = 29, B = 30, C = 31, D = 32, E = 33, F = 34, G = 35, H = 36, I = 37, J = 38, K = 39, L = 40, M = 41,
		N = 42, O = 43, P = 44, Q = 45, R = 46, S = 47, T = 48, U = 49, V = 50, W = 51, X = 52, Y = 53, Z = 54,
		Comma = 55, Period = 56, Tab = 61, Space = 62, Enter = 66, Del = 67, Menu = 82, Search = 84, Escape = 111,
	}

	[Register ("android/view/KeyEvent", DoNotGenerateAcw = true)]
	public class KeyEvent : InputEvent
	{
		long eventTime;
		public KeyEvent (KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
			eventTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
		}
		public KeyEvent (long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat)
		{
			DownTime = downTime;
			this.eventTime = eventTime;
			Action = action;
			KeyCode = code;
			RepeatCount = repeat;
		}
		protected KeyEvent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		public int RepeatCount { get; }
		public long DownTime { get; }
		public override long EventTime => eventTime;
		public MetaKeyStates MetaState { get; set; }
		public bool IsShiftPressed => (MetaState & MetaKeyStates.ShiftOn) != 0;
		public bool IsAltPressed => (MetaState & MetaKeyStates.AltOn) != 0;
		public bool IsCtrlPressed => (MetaState & MetaKeyStates.CtrlOn) != 0;
		/// <summary>
		/// This is always false in this stub, unlike Android, which reads it from the event's
		/// flags.
		/// </summary>
		public bool IsLongPress => false;
		public bool IsCanceled => false;
		/// <summary>
		/// Only letters, digits, space and enter are covered, and MetaState is ignored, so Shift
		/// gives no capitals; Android maps keys through the key character map.
		/// </summary>
		public int UnicodeChar => KeyCode >= Keycode.A && KeyCode <= Keycode.Z ? 'a' + (KeyCode - Keycode.A)
			: KeyCode >= Keycode.Num0 && KeyCode <= Keycode.Num9 ? '0' + (KeyCode - Keycode.Num0)
			: KeyCode == Keycode.Space ? ' ' : KeyCode == Keycode.Enter ? '\n' : 0;
		/// <summary>
		/// This is always false here, unlike Android, which recognizes the gamepad button codes.
		/// </summary>
		public static bool IsGamepadButton (Keycode keyCode) => false;
	}

	/// <summary>Turns a stream of motion events into taps, scrolls, flings and long presses for its
	/// listener.</summary>
	[Register ("android/view/GestureDetector", DoNotGenerateAcw = true)]
	public class GestureDetector : Java.Lang.Object
	{
		/// <summary>
		/// This is a fixed 16 pixels checked on each axis, where Android takes it from
		/// ViewConfiguration; this stub also never calls OnShowPress or OnLongPress, ignores
		/// IsLongpressEnabled, and flings on every scrolling Up with no minimum velocity.
		/// </summary>
		const float TouchSlop = 16f;
		readonly IOnGestureListener listener;
		MotionEvent down, last;
		bool scrolling;

		public GestureDetector (IOnGestureListener listener) { this.listener = listener; }
		public GestureDetector (Context context, IOnGestureListener listener) : this (listener) { }
		public GestureDetector (Context context, IOnGestureListener listener, Android.OS.Handler handler) : this (listener) { }
		protected GestureDetector (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public bool IsLongpressEnabled { get; set; } = true;

		public virtual bool OnTouchEvent (MotionEvent ev)
		{
			switch (ev.ActionMasked) {
			case MotionEventActions.Down:
				down = MotionEvent.Obtain (ev);
				last = down;
				scrolling = false;
				return listener.OnDown (ev);
			case MotionEventActions.Move:
				if (down == null)
					return false;
				float dx = last.GetX () - ev.GetX (), dy = last.GetY () - ev.GetY ();
				if (!scrolling && Math.Abs (ev.GetX () - down.GetX ()) < TouchSlop && Math.Abs (ev.GetY () - down.GetY ()) < TouchSlop)
					return false;
				scrolling = true;
				var handled = listener.OnScroll (down, ev, dx, dy);
				last = MotionEvent.Obtain (ev);
				return handled;
			case MotionEventActions.Up:
				if (down == null)
					return false;
				bool result;
				if (scrolling) {
					var time = Math.Max (1, ev.EventTime - last.EventTime);
					result = listener.OnFling (down, ev, (ev.GetX () - last.GetX ()) * 1000f / time, (ev.GetY () - last.GetY ()) * 1000f / time);
				} else
					result = listener.OnSingleTapUp (ev);
				down = null;
				return result;
			case MotionEventActions.Cancel:
				down = null;
				return false;
			}
			return false;
		}

		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown (MotionEvent e);
			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress (MotionEvent e);
			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress (MotionEvent e);
			bool OnSingleTapUp (MotionEvent e);
		}
	}


	/// <summary>Lets a parent pass touches inside a larger area on to a child (its delegate view).</summary>
	[Register ("android/view/TouchDelegate", DoNotGenerateAcw = true)]
	public class TouchDelegate : Java.Lang.Object
	{
		readonly Rect bounds;
		readonly View delegateView;
		bool delegating;

		public TouchDelegate (Rect bounds, View delegateView)
		{
			this.bounds = new Rect (bounds);
			this.delegateView = delegateView;
		}
		protected TouchDelegate (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual bool OnTouchEvent (MotionEvent e)
		{
			int x = (int) e.GetX (), y = (int) e.GetY ();
			switch (e.ActionMasked) {
			case MotionEventActions.Down:
				delegating = bounds.Contains (x, y);
				break;
			case MotionEventActions.Cancel:
				var was = delegating;
				delegating = false;
				if (!was)
					return false;
				break;
			}
			if (!delegating)
				return false;
			var local = MotionEvent.Obtain (e);
			// Every forwarded event is moved to the delegate's centre, even after the touch has
			// left the bounds; Android sends events outside its slop area to a point outside the
			// view.
			local.SetLocation (delegateView.Width / 2f, delegateView.Height / 2f);
			if (e.ActionMasked == MotionEventActions.Up)
				delegating = false;
			return delegateView.DispatchTouchEvent (local);
		}
	}
}
